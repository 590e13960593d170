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

        public TextAsset() : this(string.Empty) { }
        public TextAsset(string text) { m_bytes = Encoding.UTF8.GetBytes(text ?? string.Empty); }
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

        public byte[] bytes => (byte[])m_bytes.Clone();

        public long dataSize => m_bytes.Length;

        public override string ToString() => text;
    }

    public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
    public enum TextureWrapMode { Repeat = 0, Clamp = 1, Mirror = 2, MirrorOnce = 3 }
    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

    public class Texture : Object
    {
        internal int m_width = 1;
        internal int m_height = 1;

        public virtual int width { get => m_width; set => m_width = value; }
        public virtual int height { get => m_height; set => m_height = value; }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public TextureWrapMode wrapMode { get; set; } = TextureWrapMode.Repeat;
    }

    /// <summary>Pixels are kept so that SetPixel/GetPixel work; loaded art is a 1x1 placeholder.</summary>
    public sealed class Texture2D : Texture
    {
        Color[] m_pixels;

        public Texture2D(int width, int height)
        {
            m_width = width;
            m_height = height;
            m_pixels = new Color[Math.Max(0, width * height)];
        }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height) { }

        public Color GetPixel(int x, int y)
        {
            if (m_width == 0 || m_height == 0) return Color.clear;
            x = Mathf.Clamp(x, 0, m_width - 1);
            y = Mathf.Clamp(y, 0, m_height - 1);
            return m_pixels[y * m_width + x];
        }

        public void SetPixel(int x, int y, Color color)
        {
            if (x < 0 || y < 0 || x >= m_width || y >= m_height) return;
            m_pixels[y * m_width + x] = color;
        }

        public Color[] GetPixels() => (Color[])m_pixels.Clone();

        public void SetPixels(Color[] colors)
        {
            if (colors == null) return;
            Array.Copy(colors, m_pixels, Math.Min(colors.Length, m_pixels.Length));
        }

        public void Apply() { }
        public void Apply(bool updateMipmaps) { }

        public bool Resize(int width, int height)
        {
            m_width = width;
            m_height = height;
            m_pixels = new Color[Math.Max(0, width * height)];
            return true;
        }

        internal override Object CloneAsset()
        {
            Texture2D copy = (Texture2D)base.CloneAsset();
            copy.m_pixels = (Color[])m_pixels.Clone();
            return copy;
        }
    }

    public sealed class Sprite : Object
    {
        Texture2D m_texture;
        Rect m_rect;
        Vector2 m_pivot;

        Sprite() { }

        public Texture2D texture => m_texture;
        public Rect rect => m_rect;
        public Rect textureRect => m_rect;
        public Vector2 pivot => m_pivot;
        public Bounds bounds => new Bounds(Vector3.zero, new Vector3(m_rect.width, m_rect.height, 0f));
        public float pixelsPerUnit { get; private set; } = 100f;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => Create(texture, rect, pivot, 100f);

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite
            {
                m_texture = texture,
                m_rect = rect,
                m_pivot = pivot,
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
            if (!s_shaders.TryGetValue(name, out Shader s) || IsNull(s))
            {
                s = new Shader { name = name };
                s_shaders[name] = s;
            }
            return s;
        }

        public static int PropertyToID(string name) => name == null ? 0 : name.GetHashCode();
    }

    public class Material : Object
    {
        Dictionary<string, Texture> m_textures = new Dictionary<string, Texture>();
        Dictionary<string, Vector4> m_vectors = new Dictionary<string, Vector4>();
        Dictionary<string, float> m_floats = new Dictionary<string, float>();
        Dictionary<string, int> m_ints = new Dictionary<string, int>();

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
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public int renderQueue { get; set; } = 2000;

        public void SetTexture(string name, Texture value) => m_textures[name] = value;
        public Texture GetTexture(string name) => m_textures.TryGetValue(name, out Texture t) ? t : null;
        public bool HasProperty(string name) => m_textures.ContainsKey(name) || m_vectors.ContainsKey(name) || m_floats.ContainsKey(name) || m_ints.ContainsKey(name);
        public void SetVector(string name, Vector4 value) => m_vectors[name] = value;
        public Vector4 GetVector(string name) => m_vectors.TryGetValue(name, out Vector4 v) ? v : Vector4.zero;
        public void SetColor(string name, Color value) => m_vectors[name] = value;
        public Color GetColor(string name) => m_vectors.TryGetValue(name, out Vector4 v) ? (Color)v : (name == "_Color" ? Color.white : Color.clear);
        public void SetFloat(string name, float value) => m_floats[name] = value;
        public float GetFloat(string name) => m_floats.TryGetValue(name, out float f) ? f : 0f;
        public void SetInt(string name, int value) => m_ints[name] = value;
        public int GetInt(string name) => m_ints.TryGetValue(name, out int i) ? i : 0;

        public void CopyPropertiesFromMaterial(Material mat)
        {
            m_textures = new Dictionary<string, Texture>(mat.m_textures);
            m_vectors = new Dictionary<string, Vector4>(mat.m_vectors);
            m_floats = new Dictionary<string, float>(mat.m_floats);
            m_ints = new Dictionary<string, int>(mat.m_ints);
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

        public static AssetBundleCreateRequest LoadFromFileAsync(string path)
        {
            AssetBundleCreateRequest r = new AssetBundleCreateRequest { m_bundle = LoadFromFile(path) };
            r.Complete();
            return r;
        }

        public Object LoadAsset(string name) => LoadAsset(name, typeof(Object));
        public T LoadAsset<T>(string name) where T : Object => (T)LoadAsset(name, typeof(T));

        public Object LoadAsset(string name, Type type)
        {
            if (name == null) throw new NullReferenceException("The input asset name cannot be null.");
            if (m_folder == null) return null;
            return Resources.Load(Path.GetRelativePath(Resources.Root, Path.Combine(m_folder, name)), type);
        }

        public AssetBundleRequest LoadAssetAsync(string name) => LoadAssetAsync(name, typeof(Object));
        public AssetBundleRequest LoadAssetAsync<T>(string name) => LoadAssetAsync(name, typeof(T));

        public AssetBundleRequest LoadAssetAsync(string name, Type type)
        {
            AssetBundleRequest r = new AssetBundleRequest { m_asset = LoadAsset(name, type) };
            r.Complete();
            return r;
        }

        public bool Contains(string name) => false;
        public string[] GetAllAssetNames() => new string[0];

        public void Unload(bool unloadAllLoadedObjects) { m_destroyed = true; }
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        internal AssetBundle m_bundle;
        public AssetBundle assetBundle => m_bundle;
    }

    public enum AudioType { UNKNOWN = 0, OGGVORBIS = 14, WAV = 20, MPEG = 13 }

    public sealed class AudioClip : Object
    {
        float m_length;

        AudioClip() { }

        internal static AudioClip Placeholder(string name) => new AudioClip { name = name };

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
            => new AudioClip { name = name, m_length = frequency > 0 ? (float)lengthSamples / frequency : 0f, frequency = frequency, channels = channels, samples = lengthSamples };

        public float length => m_length;
        public int samples { get; private set; }
        public int channels { get; private set; } = 1;
        public int frequency { get; private set; } = 44100;
    }
}
