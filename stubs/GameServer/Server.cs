// Stand-in for the game server: a websocket on 127.0.0.1, one JSON request in, one tag-stream reply out.
using System.Net;
using System.Net.WebSockets;
using System.Text;

namespace GameServer;

public partial class Server : IDisposable
{
    readonly int port;
    HttpListener listener;
    readonly List<WebSocket> sockets = new();

    public Server(int port = 8080)
    {
        this.port = port;
        LoadQuestions();
        Users.Add(Bot);
    }

    public void Start()
    {
        listener = new HttpListener();
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Prefixes.Add($"http://localhost:{port}/");
        listener.Start();
        _ = Accept(listener);
    }

    public void Stop()
    {
        lock (sockets)
        {
            foreach (var s in sockets) s.Abort();
            sockets.Clear();
        }
        listener?.Close();
        listener = null;
    }

    public void Dispose() => Stop();

    async Task Accept(HttpListener l)
    {
        while (true)
        {
            HttpListenerContext c;
            try { c = await l.GetContextAsync(); }
            catch { return; }
            _ = Serve(c);
        }
    }

    async Task Serve(HttpListenerContext c)
    {
        if (!c.Request.IsWebSocketRequest)
        {
            c.Response.StatusCode = 400;
            c.Response.Close();
            return;
        }
        WebSocket ws = (await c.AcceptWebSocketAsync(null)).WebSocket;
        lock (sockets) sockets.Add(ws);
        var buf = new byte[8192];
        try
        {
            while (true)
            {
                var msg = new MemoryStream();
                WebSocketReceiveResult r;
                do
                {
                    r = await ws.ReceiveAsync(buf, default);
                    if (r.MessageType == WebSocketMessageType.Close)
                    {
                        await ws.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, null, default);
                        return;
                    }
                    msg.Write(buf, 0, r.Count);
                } while (!r.EndOfMessage);
                string reply = Handle(Encoding.UTF8.GetString(msg.ToArray()));
                if (reply != null) await ws.SendAsync(Encoding.UTF8.GetBytes(reply), WebSocketMessageType.Text, true, default);
            }
        }
        catch { }
        finally
        {
            lock (sockets) sockets.Remove(ws);
            ws.Dispose();
        }
    }
}

public static class Program
{
    public static void Main(string[] args)
    {
        var server = new Server(args.Length > 0 ? int.Parse(args[0]) : 8080);
        server.Start();
        Console.WriteLine("game server stand-in on 127.0.0.1:" + (args.Length > 0 ? args[0] : "8080") + " (Ctrl+C stops)");
        var done = new ManualResetEventSlim();
        Console.CancelKeyPress += (_, e) => { e.Cancel = true; done.Set(); };
        done.Wait();
        server.Stop();
    }
}
