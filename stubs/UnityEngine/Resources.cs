// Stand-in for the Unity engine: Resources, loading from the Resources folder next to the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public sealed class Resources
    {
        static readonly Dictionary<string, Object> s_cache = new Dictionary<string, Object>();

        /// <summary>The folder that plays the part of Unity's Resources folders.</summary>
        internal static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");

        public static Object Load(string path) => Load(path, typeof(Object));

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null) throw new ArgumentNullException(nameof(path));
            Type type = systemTypeInstance ?? typeof(Object);
            path = path.Replace('\\', '/').Trim('/');
            string key = type.FullName + "|" + path;
            if (s_cache.TryGetValue(key, out Object cached) && !Object.IsNull(cached)) return cached;
            Object result = LoadUncached(path, type);
            if (result != null) s_cache[key] = result;
            return result;
        }

        static Object LoadUncached(string path, Type type)
        {
            string shortName = path.Contains('/') ? path.Substring(path.LastIndexOf('/') + 1) : path;

            if (type == typeof(GameObject))
            {
                string view = FindViewFile(path);
                return view == null ? null : ViewFile.Build(view);
            }
            if (typeof(Component).IsAssignableFrom(type))
            {
                GameObject prefab = (GameObject)Load(path, typeof(GameObject));
                return prefab == null ? null : prefab.GetComponent(type);
            }
            if (type == typeof(TextAsset))
            {
                string file = FindFile(path);
                return file == null ? null : new TextAsset(shortName, File.ReadAllBytes(file));
            }
            // Sprites, textures, materials and audio clips come back as placeholders whether or
            // not a file exists at the path, where Unity returns null for a missing asset.
            if (type == typeof(Sprite))
            {
                Texture2D tex = Placeholder(shortName);
                return Sprite.Create(tex, new Rect(0f, 0f, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            }
            if (type == typeof(Texture2D) || type == typeof(Texture)) return Placeholder(shortName);
            if (type == typeof(Material)) return new Material(Shader.Find("Standard")) { name = shortName };
            if (type == typeof(AudioClip)) return AudioClip.Placeholder(shortName);
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                string file = FindFile(path);
                if (file == null) return null;
                ScriptableObject so = ScriptableObject.CreateInstance(type);
                so.name = shortName;
                JsonUtility.FromJsonOverwrite(File.ReadAllText(file), so);
                return so;
            }
            if (type == typeof(Object))
            {
                if (FindViewFile(path) != null) return Load(path, typeof(GameObject));
                string file = FindFile(path);
                if (file != null) return Load(path, typeof(TextAsset));
                // So a non-generic Load of a path with no file gives a placeholder texture here
                // rather than Unity's null.
                return Load(path, typeof(Texture2D));
            }
            return null;
        }

        static Texture2D Placeholder(string name) => new Texture2D(1, 1) { name = name };

        /// <summary>The file &lt;root&gt;/&lt;path&gt;.* (any extension), or null.</summary>
        internal static string FindFile(string path)
        {
            string full = Path.Combine(Root, path);
            string dir = Path.GetDirectoryName(full);
            string stem = Path.GetFileName(full);
            if (!Directory.Exists(dir)) return null;
            string best = null;
            foreach (string f in Directory.GetFiles(dir))
            {
                string fn = Path.GetFileName(f);
                if (fn.EndsWith(".meta", StringComparison.OrdinalIgnoreCase)) continue;
                if (fn == stem || Path.GetFileNameWithoutExtension(fn) == stem)
                {
                    if (best == null || string.CompareOrdinal(fn, Path.GetFileName(best)) < 0) best = f;
                }
            }
            return best;
        }

        /// <summary>The view file &lt;root&gt;/&lt;path&gt;.json when it holds a view (a "components" or "children" key).</summary>
        internal static string FindViewFile(string path)
        {
            string file = Path.Combine(Root, path + ".json");
            if (!File.Exists(file)) return null;
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file), ViewFile.DocumentOptions))
                {
                    JsonElement root = doc.RootElement;
                    if (root.ValueKind == JsonValueKind.Object && (root.TryGetProperty("components", out _) || root.TryGetProperty("children", out _)))
                        return file;
                }
            }
            catch (JsonException) { }
            return null;
        }

        public static T[] LoadAll<T>(string path) where T : Object => LoadAll(path, typeof(T)).Cast<T>().ToArray();

        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            path = (path ?? string.Empty).Replace('\\', '/').Trim('/');
            string dir = Path.Combine(Root, path);
            List<Object> result = new List<Object>();
            if (!Directory.Exists(dir))
            {
                Object single = FindFile(path) != null ? Load(path, systemTypeInstance) : null;
                if (single != null) result.Add(single);
                return result.ToArray();
            }
            List<string> names = new List<string>();
            foreach (string f in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
            {
                if (f.EndsWith(".meta", StringComparison.OrdinalIgnoreCase)) continue;
                string rel = Path.GetRelativePath(Root, f).Replace('\\', '/');
                string noExt = rel.Contains('.') && rel.LastIndexOf('.') > rel.LastIndexOf('/') ? rel.Substring(0, rel.LastIndexOf('.')) : rel;
                if (!names.Contains(noExt)) names.Add(noExt);
            }
            names.Sort(StringComparer.Ordinal);
            foreach (string n in names)
            {
                Object o = Load(n, systemTypeInstance);
                if (o != null && systemTypeInstance.IsInstanceOfType(o)) result.Add(o);
            }
            return result.ToArray();
        }

        public static ResourceRequest LoadAsync(string path) => LoadAsync(path, typeof(Object));

        /// <summary>
        /// The request is already done when returned, whereas Unity finishes loading on a later
        /// frame.
        /// </summary>
        public static ResourceRequest LoadAsync(string path, Type type)
        {
            ResourceRequest r = new ResourceRequest { m_asset = Load(path, type) };
            r.Complete();
            return r;
        }

        /// <summary>
        /// In this stub it only drops the asset from the load cache, so the next Load builds a new
        /// object; Unity frees the asset's data.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload)
        {
            if (ReferenceEquals(assetToUnload, null)) return;
            foreach (string key in s_cache.Where(p => ReferenceEquals(p.Value, assetToUnload)).Select(p => p.Key).ToList())
                s_cache.Remove(key);
        }
    }
}
