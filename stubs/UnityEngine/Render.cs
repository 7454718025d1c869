// Stands in for Unity's assets and drawing components: textures, sprites, renderers, materials, text meshes, fonts, audio, camera.
using System;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width { get; internal set; }
        public int height { get; internal set; }
    }

    // Blank and opaque inside, transparent outside.
    public class Texture2D : Texture
    {
        public Color GetPixel(int x, int y)
        {
            return x >= 0 && y >= 0 && x < width && y < height ? Color.white : new Color(0f, 0f, 0f, 0f);
        }
    }

    public class Sprite : Object
    {
        internal Texture2D tex;
        internal Rect rect;
        internal Vector2 pivot;
        internal float ppu = 1f;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite { tex = texture, rect = rect, pivot = pivot, ppu = pixelsPerUnit };
        }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        internal Material Copy() { return (Material)MemberwiseClone(); }
    }

    public class Renderer : Component
    {
        Material mat;
        bool own;

        // As in Unity, reading material gives this renderer its own copy of a shared one.
        public Material material
        {
            get
            {
                if (!own) { mat = mat == null ? new Material() : mat.Copy(); own = true; }
                return mat;
            }
            set { mat = value; own = false; }
        }

        internal float Alpha { get { return mat == null ? 1f : mat.color.a; } }

        internal virtual Vector2 Size() { return Vector2.zero; }

        /// <summary>
        /// Only size is set, from Size() times the absolute local scale, with z at 0; Unity's
        /// renderer bounds are in world space, with a center, and follow rotation.
        /// </summary>
        public Bounds bounds
        {
            get
            {
                Vector2 s = Size();
                Vector3 scale = go.transform.localScale;
                return new Bounds { size = new Vector3(s.x * Math.Abs(scale.x), s.y * Math.Abs(scale.y), 0f) };
            }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        internal override Vector2 Size()
        {
            return sprite == null ? Vector2.zero : new Vector2(sprite.rect.width / sprite.ppu, sprite.rect.height / sprite.ppu);
        }
    }

    public class MeshRenderer : Renderer
    {
        internal override Vector2 Size()
        {
            TextMesh tm = GetComponent<TextMesh>();
            return tm == null ? Vector2.zero : tm.Size();
        }
    }

    public enum TextAlignment { Left, Center }
    public enum TextAnchor { UpperLeft = 0, MiddleLeft = 3, MiddleCenter = 4 }

    public class TextMesh : Component
    {
        public string text;
        public int fontSize;
        public float characterSize = 1f;
        public TextAlignment alignment;
        public TextAnchor anchor;
        public Font font;
        public Color color = Color.white;

        // A line is about fontSize * characterSize / 10 world units high, a character half as wide.
        internal Vector2 Size()
        {
            if (string.IsNullOrEmpty(text)) return Vector2.zero;
            string[] lines = text.Split('\n');
            int longest = 0;
            foreach (string l in lines) longest = Math.Max(longest, l.Length);
            float line = fontSize * characterSize / 10f;
            return new Vector2(longest * line / 2f, lines.Length * line);
        }
    }

    public class Font : Object
    {
        public Material material = new Material();
    }

    public class TextAsset : Object
    {
        public byte[] bytes;
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        bool playing;
        // A blank clip has no length: only a looping source keeps playing.
        public bool isPlaying { get { return playing && loop && clip != null; } }
        public void Play() { playing = true; }
        public void Stop() { playing = false; }
    }

    public class Camera : Component
    {
        /// <summary>
        /// Always one Camera with no GameObject in this stub; Unity returns the first enabled
        /// camera tagged MainCamera, or null if there is none.
        /// </summary>
        public static Camera main { get; } = new Camera();
        public float orthographicSize = 5f;
    }
}
