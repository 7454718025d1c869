// Stands in for BestHTTP's WebSocket client: System.Net.WebSockets.ClientWebSocket does the work; callbacks run on the game's thread.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

namespace BestHTTP.WebSocket
{
    public delegate void OnWebSocketOpenDelegate(WebSocket webSocket);
    public delegate void OnWebSocketMessageDelegate(WebSocket webSocket, string message);
    public delegate void OnWebSocketErrorDelegate(WebSocket webSocket, Exception ex);
    public delegate void OnWebSocketClosedDelegate(WebSocket webSocket, ushort code, string message);

    public class WebSocket
    {
        readonly Uri uri;
        readonly ClientWebSocket socket = new ClientWebSocket();
        Task sending = Task.CompletedTask;
        volatile bool closing;
        public OnWebSocketOpenDelegate OnOpen;
        public OnWebSocketMessageDelegate OnMessage;
        public OnWebSocketErrorDelegate OnError;
        public OnWebSocketClosedDelegate OnClosed;

        public WebSocket(Uri uri) { this.uri = uri; }

        public bool IsOpen { get { return socket.State == WebSocketState.Open; } }

        public void Open()
        {
            HTTPUpdateDelegator.CheckInstance();
            _ = Receive();
        }

        async Task Receive()
        {
            try
            {
                await socket.ConnectAsync(uri, CancellationToken.None);
                Later(() => OnOpen?.Invoke(this));
                byte[] buffer = new byte[8192];
                MemoryStream message = new MemoryStream();
                while (true)
                {
                    WebSocketReceiveResult r = await socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
                    if (r.MessageType == WebSocketMessageType.Close)
                    {
                        if (socket.State == WebSocketState.CloseReceived)
                            await socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None);
                        Later(() => OnClosed?.Invoke(this, (ushort)(r.CloseStatus ?? WebSocketCloseStatus.NormalClosure), r.CloseStatusDescription ?? ""));
                        return;
                    }
                    message.Write(buffer, 0, r.Count);
                    if (r.EndOfMessage)
                    {
                        // Binary frames are decoded as UTF-8 and passed to OnMessage here, unlike
                        // BestHTTP, which hands binary messages to OnBinary.
                        string text = Encoding.UTF8.GetString(message.ToArray());
                        message.SetLength(0);
                        Later(() => OnMessage?.Invoke(this, text));
                    }
                }
            }
            catch (Exception e) { Fail(e); }
        }

        // Sends go out one after another, in order.
        public void Send(string message)
        {
            byte[] data = Encoding.UTF8.GetBytes(message);
            sending = sending.ContinueWith(async _ =>
            {
                try { await socket.SendAsync(new ArraySegment<byte>(data), WebSocketMessageType.Text, true, CancellationToken.None); }
                catch (Exception e) { Fail(e); }
            }).Unwrap();
        }

        // The server's answer to the close frame fires OnClosed.
        public void Close()
        {
            closing = true;
            if (IsOpen) _ = socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "Bye!", CancellationToken.None);
            else socket.Abort();
        }

        void Fail(Exception e)
        {
            if (!closing) Later(() => OnError?.Invoke(this, e));
        }

        static void Later(Action a) { HTTPUpdateDelegator.queue.Enqueue(a); }
    }
}

namespace BestHTTP
{
    // Runs the websocket callbacks from the player loop, as BestHTTP's own delegator does.
    internal class HTTPUpdateDelegator : MonoBehaviour
    {
        static HTTPUpdateDelegator instance;
        internal static readonly ConcurrentQueue<Action> queue = new ConcurrentQueue<Action>();

        internal static void CheckInstance()
        {
            if (instance == null) instance = new GameObject("HTTP Update Delegator").AddComponent<HTTPUpdateDelegator>();
        }

        void Update()
        {
            while (queue.TryDequeue(out Action a)) a();
        }
    }
}
