// Stands in for Unity's immediate-mode GUI: labels and text fields are recorded for Engine.Showing; text sizes are estimated.
using System;

namespace UnityEngine
{
    public static class GUI
    {
        static GUISkin current;
        static readonly GUISkin standard = new GUISkin();
        // A null skin is the default skin.
        public static GUISkin skin { get { return current ?? standard; } set { current = value; } }
        public static Color contentColor = Color.white;

        /// <summary>
        /// The name is dropped here, while Unity gives it to the next control so that
        /// GUI.FocusControl and GUI.GetNameOfFocusedControl can refer to that control.
        /// </summary>
        public static void SetNextControlName(string name) { }

        public static void Label(Rect position, string text) { Record("label", text, position); }

        // Engine.Type's text goes to the field that holds the last tap.
        public static string TextField(Rect position, string text, int maxLength)
        {
            if (Engine.typed != null && Engine.tapX >= position.x && Engine.tapX < position.x + position.width
                && Engine.tapY >= position.y && Engine.tapY < position.y + position.height)
            {
                text = Engine.typed.Length > maxLength ? Engine.typed.Substring(0, maxLength) : Engine.typed;
                Engine.typed = null;
            }
            Record("field", text, position);
            return text;
        }

        static void Record(string kind, string text, Rect r)
        {
            Engine.gui.Add(new Shown { Kind = kind, Text = text, X = r.x + r.width / 2, Y = r.y + r.height / 2, W = r.width, H = r.height });
        }
    }

    public class GUISkin : Object
    {
        public GUIStyle label = new GUIStyle(), box = new GUIStyle(), textField = new GUIStyle();
        public GUIStyle GetStyle(string styleName)
        {
            return styleName == "Box" ? box : styleName == "TextField" ? textField : label;
        }
    }

    // A character is about half the font size wide, a line 1.2 times its height.
    public class GUIStyle
    {
        public int fontSize;
        public bool wordWrap;

        public Vector2 CalcSize(GUIContent content)
        {
            string[] lines = (content.text ?? "").Split('\n');
            int longest = 0;
            foreach (string l in lines) longest = Math.Max(longest, l.Length);
            return new Vector2(longest * fontSize * 0.5f, lines.Length * fontSize * 1.2f);
        }

        public float CalcHeight(GUIContent content, float width)
        {
            int n = 0;
            foreach (string l in (content.text ?? "").Split('\n'))
                n += wordWrap && width > 0 ? Math.Max(1, (int)Math.Ceiling(l.Length * fontSize * 0.5f / width)) : 1;
            return n * fontSize * 1.2f;
        }
    }

    public class GUIContent
    {
        public string text;
        public GUIContent() { }
        public GUIContent(string text) { this.text = text; }
    }
}
