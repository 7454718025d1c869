// Stands in for Unity's Resources folder: PNG textures by path, blank placeholders for fonts, sounds and prefabs.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static Object Load(string path, Type systemTypeInstance)
        {
            string key = systemTypeInstance.Name + ":" + path;
            if (loaded.TryGetValue(key, out Object o)) return o;
            if (systemTypeInstance.IsAssignableFrom(typeof(Texture2D)))
            {
                string file = Path.Combine(Engine.ResourcesPath ?? Path.Combine(AppContext.BaseDirectory, "Resources"), path + ".png");
                if (File.Exists(file))
                {
                    // The PNG header's IHDR chunk holds width and height at bytes 16 and 20.
                    byte[] head = new byte[24];
                    using (FileStream f = File.OpenRead(file)) f.ReadExactly(head);
                    o = new Texture2D { name = path, width = BinaryPrimitives.ReadInt32BigEndian(head.AsSpan(16)), height = BinaryPrimitives.ReadInt32BigEndian(head.AsSpan(20)) };
                }
            }
            else if (systemTypeInstance != typeof(TextAsset))
            {
                o = (Object)Activator.CreateInstance(systemTypeInstance);
                o.name = path;
                // A prefab is an asset, not part of the scene.
                Engine.objects.Remove(o as GameObject);
            }
            loaded[key] = o;
            return o;
        }

        public static void UnloadUnusedAssets() { }
    }
}
