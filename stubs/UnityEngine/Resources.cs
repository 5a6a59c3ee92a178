// Stand-in for UnityEngine.Resources: text and sound files from the game's Resources folder
// (copied beside the assembly), and prefabs that a prefab source builds by path. What it loads
// is an asset, outside the scene.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        public static string Root = Path.Combine(AppContext.BaseDirectory, "Resources");

        /// <summary>Builds the prefab at a path such as "Prefabs/Windows/Window_Start", or null.</summary>
        public static Func<string, GameObject> PrefabSource;

        internal static int s_Building;
        static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object
        {
            if (!s_Loaded.TryGetValue(path, out Object asset))
            {
                asset = Build(path, typeof(T));
                if (asset != null) s_Loaded[path] = asset;
            }
            return asset as T;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            string dir = Path.Combine(Root, path);
            if (!Directory.Exists(dir)) return new T[0];
            return Directory.GetFiles(dir).OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => Load<T>(Path.Combine(path, Path.GetFileNameWithoutExtension(f)))).ToArray();
        }

        static Object Build(string path, Type type)
        {
            if (type == typeof(GameObject))
            {
                s_Building++;
                try { return PrefabSource?.Invoke(path); }
                finally { s_Building--; }
            }
            string dir = Path.Combine(Root, Path.GetDirectoryName(path));
            string file = Directory.Exists(dir)
                ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault()
                : null;
            if (file == null) return null;
            string name = Path.GetFileNameWithoutExtension(file);
            if (type == typeof(TextAsset)) return new TextAsset(File.ReadAllText(file)) { name = name };
            if (type == typeof(AudioClip)) return new AudioClip { name = name };
            return null;
        }
    }

    public class TextAsset : Object
    {
        public string text { get; }

        public TextAsset(string text) { this.text = text; }
    }

    /// <summary>A blank placeholder picture with a size.</summary>
    public class Sprite : Object
    {
        public Rect textureRect { get; }

        public Sprite(string name)
        {
            this.name = name;
            textureRect = new Rect(0, 0, 100, 100);
        }
    }
}
