// Stands in for Unity's device and frame services: Time, Screen, Input, Application, SystemInfo, WWW.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get { return Engine.FrameSeconds; } }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1920 by 1080 in this stub; Unity reports the real screen size.
        /// </summary>
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
    }

    public enum KeyCode { None = 0, Escape = 27 }

    public static class Input
    {
        // y counts from the bottom of the screen.
        public static Vector3 mousePosition { get { return Engine.mouse; } }
        public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.down; }
        public static bool GetMouseButton(int button) { return button == 0 && Engine.held; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && Engine.up; }
        public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && key == Engine.key; }
        public static string[] GetJoystickNames() { return new string[0]; }
    }

    public enum RuntimePlatform { Android = 11 }

    public static class Application
    {
        public static string persistentDataPath { get { return Engine.PersistentDataPath; } }
        /// <summary>
        /// Always Android in this stub; Unity reports the platform it runs on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static void Quit() { Engine.Quit = true; }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier { get { return Engine.DeviceId; } }
    }

    public class WWW
    {
        public WWW(string url) { }
    }
}
