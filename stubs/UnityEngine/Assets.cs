// Stand-in for the Unity engine: asset types (TextAsset, textures, sprites, materials, shaders, asset bundles).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] m_bytes;

        internal TextAsset(string name, byte[] bytes) { this.name = name; m_bytes = bytes; }

        public string text
        {
            get
            {
                // A UTF-8 byte order mark is not part of the text.
                if (m_bytes.Length >= 3 && m_bytes[0] == 0xEF && m_bytes[1] == 0xBB && m_bytes[2] == 0xBF)
                    return Encoding.UTF8.GetString(m_bytes, 3, m_bytes.Length - 3);
                return Encoding.UTF8.GetString(m_bytes);
            }
        }

        public override string ToString() => text;
    }

    public class Texture : Object
    {
        internal int m_width = 1;
        internal int m_height = 1;

        public virtual int width { get => m_width; set => m_width = value; }
        public virtual int height { get => m_height; set => m_height = value; }
    }

    /// <summary>No pixels are kept; loaded art is a 1x1 placeholder.</summary>
    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            m_width = width;
            m_height = height;
        }
    }

    public sealed class Sprite : Object
    {
        Rect m_rect;

        Sprite() { }

        public Rect rect => m_rect;
        public float pixelsPerUnit { get; private set; } = 100f;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => Create(texture, rect, pivot, 100f);

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite
            {
                m_rect = rect,
                pixelsPerUnit = pixelsPerUnit,
                name = texture != null ? texture.name : string.Empty,
            };
        }
    }

    public sealed class Shader : Object
    {
        static readonly Dictionary<string, Shader> s_shaders = new Dictionary<string, Shader>();

        Shader() { }

        /// <summary>A named placeholder shader (the same object for the same name).</summary>
        public static Shader Find(string name)
        {
            if (name == null) return null;
            // An unknown name gives a new placeholder here, unlike Unity, which returns null for a
            // shader it cannot find; a destroyed cached entry is replaced.
            if (!s_shaders.TryGetValue(name, out Shader s) || IsNull(s))
            {
                s = new Shader { name = name };
                s_shaders[name] = s;
            }
            return s;
        }
    }

    public class Material : Object
    {
        Dictionary<string, Texture> m_textures = new Dictionary<string, Texture>();
        Dictionary<string, Vector4> m_vectors = new Dictionary<string, Vector4>();
        Dictionary<string, float> m_floats = new Dictionary<string, float>();

        public Material(Shader shader)
        {
            this.shader = shader;
            name = string.Empty;
        }

        public Material(Material source)
        {
            if (source != null)
            {
                shader = source.shader;
                name = source.name;
                CopyPropertiesFromMaterial(source);
            }
        }

        public Shader shader { get; set; }

        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }

        public void SetTexture(string name, Texture value) => m_textures[name] = value;
        public Texture GetTexture(string name) => m_textures.TryGetValue(name, out Texture t) ? t : null;
        public void SetVector(string name, Vector4 value) => m_vectors[name] = value;
        public Vector4 GetVector(string name) => m_vectors.TryGetValue(name, out Vector4 v) ? v : Vector4.zero;
        public void SetFloat(string name, float value) => m_floats[name] = value;
        public float GetFloat(string name) => m_floats.TryGetValue(name, out float f) ? f : 0f;

        public void CopyPropertiesFromMaterial(Material mat)
        {
            m_textures = new Dictionary<string, Texture>(mat.m_textures);
            m_vectors = new Dictionary<string, Vector4>(mat.m_vectors);
            m_floats = new Dictionary<string, float>(mat.m_floats);
        }

        internal override Object CloneAsset()
        {
            Material copy = (Material)base.CloneAsset();
            copy.CopyPropertiesFromMaterial(this);
            return copy;
        }
    }

    public sealed class AssetBundle : Object
    {
        string m_folder;

        AssetBundle() { }

        /// <summary>Null when the file is absent. A bundle is a folder: its assets load from it as Resources load
        /// from theirs (a file without assets holds none).</summary>
        public static AssetBundle LoadFromFile(string path)
        {
            if (string.IsNullOrEmpty(path) || !(File.Exists(path) || Directory.Exists(path))) return null;
            return new AssetBundle { name = Path.GetFileNameWithoutExtension(path), m_folder = Directory.Exists(path) ? path : null };
        }

        public Object LoadAsset(string name) => LoadAsset(name, typeof(Object));

        public Object LoadAsset(string name, Type type)
        {
            if (name == null) throw new NullReferenceException("The input asset name cannot be null.");
            if (m_folder == null) return null;
            return Resources.Load(Path.GetRelativePath(Resources.Root, Path.Combine(m_folder, name)), type);
        }

        public AssetBundleRequest LoadAssetAsync(string name) => LoadAssetAsync(name, typeof(Object));

        public AssetBundleRequest LoadAssetAsync(string name, Type type)
        {
            // The asset loads before this returns and the request is complete at once, whereas in
            // Unity an asynchronous load finishes on a later frame.
            AssetBundleRequest r = new AssetBundleRequest { m_asset = LoadAsset(name, type) };
            r.Complete();
            return r;
        }
    }

    public sealed class AudioClip : Object
    {
        AudioClip() { }

        internal static AudioClip Placeholder(string name) => new AudioClip { name = name };
    }
}
