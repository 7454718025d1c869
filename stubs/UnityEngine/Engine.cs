// Stands in for Unity's player loop and device: the host's API (frames, taps, typing, keys, what the screen shows).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameSeconds = 1f / 30f;
        static string persistent, device;
        public static string PersistentDataPath
        {
            get
            {
                string p = persistent ?? Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH") ?? Path.Combine(Directory.GetCurrentDirectory(), "save");
                Directory.CreateDirectory(p);
                return p;
            }
            set { persistent = value; }
        }
        public static string DeviceId
        {
            get { return device ?? Environment.GetEnvironmentVariable("UNITY_DEVICE_ID") ?? "device-1"; }
            set { device = value; }
        }
        public static string ResourcesPath;
        // Set by Application.Quit: the player runs no more frames until Clear.
        public static bool Quit { get; internal set; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Object> doomed = new List<Object>();
        internal static readonly List<Shown> gui = new List<Shown>();
        static List<Action> posted = new List<Action>();
        internal static event Action Cleared;
        internal static bool down, held, up;
        internal static KeyCode key;
        internal static Vector3 mouse;
        internal static float tapX = -1, tapY = -1;
        internal static string typed;

        // A plug-in's callback, delivered on the next frame as the plug-ins do.
        internal static void Post(Action a) { posted.Add(a); }

        public static void Frame()
        {
            if (Quit) return;
            MonoBehaviour[] now = behaviours.ToArray();
            foreach (MonoBehaviour b in now)
                if (!b.started && b.Live) { b.started = true; Call(b, "Start"); }
            List<Action> due = posted;
            posted = new List<Action>();
            foreach (Action a in due) Run(a);
            foreach (MonoBehaviour b in now)
                if (b.started && b.Live) Call(b, "Update");
            gui.Clear();
            // OnGUI runs once a frame here, while Unity calls it at least twice a frame, once for
            // layout and once for repaint, and again for each input event.
            foreach (MonoBehaviour b in now)
                if (b.started && b.Live) Call(b, "OnGUI");
            foreach (Object o in doomed.ToArray()) o.Kill();
            doomed.Clear();
            down = up = false;
            key = KeyCode.None;
        }

        static void Call(MonoBehaviour b, string name)
        {
            MethodInfo m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
            if (m != null) Run(() => m.Invoke(b, null));
        }

        // As in Unity, an exception is logged and the loop goes on.
        static void Run(Action a)
        {
            try { a(); }
            catch (Exception e) { Console.Error.WriteLine((e as TargetInvocationException)?.InnerException ?? e); }
        }

        public static void Wait(float seconds)
        {
            Stopwatch clock = Stopwatch.StartNew();
            int frames = Math.Max(1, (int)Math.Round(seconds / FrameSeconds));
            for (int i = 1; i <= frames && !Quit; i++)
            {
                Frame();
                long ahead = (long)(i * FrameSeconds * 1000) - clock.ElapsedMilliseconds;
                if (ahead > 0) Thread.Sleep((int)ahead);
            }
        }

        public static void Tap(float x, float y)
        {
            mouse = new Vector3(x, Screen.height - y, 0);
            tapX = x;
            tapY = y;
            down = held = true;
            Frame();
            held = false;
            up = true;
            Frame();
        }

        public static void Type(string text) { typed = text; }

        public static void Key(KeyCode k)
        {
            key = k;
            Frame();
        }

        public static void Clear()
        {
            foreach (GameObject g in objects.ToArray()) g.Kill();
            behaviours.Clear();
            doomed.Clear();
            gui.Clear();
            posted.Clear();
            typed = null;
            down = held = up = false;
            Quit = false;
            Cleared?.Invoke();
        }

        public static List<Shown> Showing()
        {
            List<Shown> list = new List<Shown>();
            foreach (GameObject g in objects)
            {
                if (!g.activeSelf) continue;
                Transform t = g.transform;
                SpriteRenderer sr = g.GetComponent<SpriteRenderer>();
                if (sr != null && sr.sprite != null && sr.sprite.tex != null && sr.Alpha > 0)
                {
                    Sprite s = sr.sprite;
                    float w = s.rect.width / s.ppu, h = s.rect.height / s.ppu;
                    float cx = t.position.x + (0.5f - s.pivot.x) * w * t.localScale.x;
                    float cy = t.position.y + (0.5f - s.pivot.y) * h * t.localScale.y;
                    list.Add(At("sprite", s.tex.name, cx, cy, w * Math.Abs(t.localScale.x), h * Math.Abs(t.localScale.y)));
                }
                TextMesh tm = g.GetComponent<TextMesh>();
                Renderer r = g.GetComponent<Renderer>();
                if (tm != null && r != null && !string.IsNullOrEmpty(tm.text) && tm.color.a > 0 && r.Alpha > 0)
                {
                    Vector2 size = tm.Size();
                    float w = size.x * Math.Abs(t.localScale.x), h = size.y * Math.Abs(t.localScale.y);
                    int col = (int)tm.anchor % 3, row = (int)tm.anchor / 3;
                    list.Add(At("text", tm.text, t.position.x + (1 - col) * w / 2, t.position.y + (row - 1) * h / 2, 0, 0));
                }
            }
            list.AddRange(gui);
            return list;
        }

        static Shown At(string kind, string text, float worldX, float worldY, float w, float h)
        {
            return new Shown { Kind = kind, Text = text, X = Screen.width / 2 + worldX, Y = Screen.height / 2 - worldY, W = w, H = h };
        }
    }

    public class Shown
    {
        public string Kind, Text;
        public float X, Y, W, H;
        public override string ToString()
        {
            return Kind + " \"" + (Text ?? "").Replace("\n", "\\n") + "\" at " + X.ToString("0") + "," + Y.ToString("0") + (W > 0 || H > 0 ? " size " + W.ToString("0") + "x" + H.ToString("0") : "");
        }
    }
}
