// Stand-in for Unity's rendering types. No renderer: materials keep their shader name, floats,
// colours, textures and keywords; Renderer.materials instances its materials as Unity does;
// a camera that renders into a RenderTexture only clears it to its background colour;
// Texture2D really decodes and encodes PNG/JPG with Mono's System.Drawing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
        public static Shader Find(string name)
        {
            // Any name gives a Shader here, created on first request and cached so that later
            // calls return the same instance; Unity returns null for a shader it cannot find.
            if (!shaders.TryGetValue(name, out var s)) shaders[name] = s = new Shader { name = name };
            return s;
        }
    }

    public class Material : Object
    {
        internal Dictionary<string, float> floats = new Dictionary<string, float>();
        internal Dictionary<string, Color> colors = new Dictionary<string, Color>();
        internal Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        internal HashSet<string> keywords = new HashSet<string>();
        public Shader shader { get; set; }

        public Material(Shader shader) { this.shader = shader ?? throw new ArgumentNullException(nameof(shader)); name = ""; }
        public Material(Material source)
        {
            if (ReferenceEquals(source, null)) throw new ArgumentNullException(nameof(source));
            CopyFrom(source);
            name = source.name;
        }
        void CopyFrom(Material s)
        {
            shader = s.shader;
            floats = new Dictionary<string, float>(s.floats);
            colors = new Dictionary<string, Color>(s.colors);
            textures = new Dictionary<string, Texture>(s.textures);
            keywords = new HashSet<string>(s.keywords);
        }
        internal override Object CloneObject() => new Material(this);

        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public void SetFloat(string n, float v) => floats[n] = v;
        public float GetFloat(string n) => floats.TryGetValue(n, out var v) ? v : 0f;
        public void SetColor(string n, Color v) => colors[n] = v;
        public Color GetColor(string n) => colors.TryGetValue(n, out var v) ? v : new Color(0, 0, 0, 0);
        public void SetTexture(string n, Texture v) => textures[n] = v;
        public Texture GetTexture(string n) => textures.TryGetValue(n, out var v) ? v : null;
        public void EnableKeyword(string k) => keywords.Add(k);
        public void DisableKeyword(string k) => keywords.Remove(k);
        public string[] shaderKeywords => keywords.ToArray();
        public IEnumerable<KeyValuePair<string, float>> Floats => floats;
        public IEnumerable<KeyValuePair<string, Color>> Colors => colors;
        public IEnumerable<KeyValuePair<string, Texture>> Textures => textures;
    }

    public class Renderer : Component
    {
        Material[] shared = new Material[0];
        readonly HashSet<Material> owned = new HashSet<Material>();
        public bool enabled { get; set; } = true;
        public ShadowCastingMode shadowCastingMode { get; set; } = ShadowCastingMode.On;
        public bool receiveShadows { get; set; } = true;

        public Material[] sharedMaterials { get => (Material[])shared.Clone(); set => shared = (Material[])(value ?? new Material[0]).Clone(); }
        public Material sharedMaterial { get => shared.Length > 0 ? shared[0] : null; set => SetSlot0(value); }

        // First read gives this renderer its own copies "<name> (Instance)"; later reads return them.
        public Material[] materials
        {
            get
            {
                for (int i = 0; i < shared.Length; i++)
                {
                    if (shared[i] == null || owned.Contains(shared[i])) continue;
                    var copy = new Material(shared[i]) { name = shared[i].name + " (Instance)" };
                    owned.Add(copy);
                    shared[i] = copy;
                }
                return (Material[])shared.Clone();
            }
            set => sharedMaterials = value;
        }
        public Material material
        {
            get { var m = materials; return m.Length > 0 ? m[0] : null; }
            set => SetSlot0(value);
        }
        void SetSlot0(Material m)
        {
            if (shared.Length == 0) shared = new Material[1];
            shared[0] = m;
        }
    }

    public class MeshRenderer : Renderer { }

    public class Mesh : Object
    {
        public readonly List<string> blendShapeNames = new List<string>();
        public int blendShapeCount => blendShapeNames.Count;
    }

    public class SkinnedMeshRenderer : Renderer
    {
        readonly Dictionary<int, float> weights = new Dictionary<int, float>();
        public bool updateWhenOffscreen { get; set; }
        public Mesh sharedMesh { get; set; }
        public Transform[] bones { get; set; } = new Transform[0];
        public void SetBlendShapeWeight(int index, float value) => weights[index] = value;
        public float GetBlendShapeWeight(int index) => weights.TryGetValue(index, out var v) ? v : 0f;
    }

    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }
    public enum FilterMode { Point, Bilinear, Trilinear }

    public class Texture : Object
    {
        internal Color[] pixels;
        public virtual int width { get; protected set; }
        public virtual int height { get; protected set; }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        internal void Resize(int w, int h, Color fill)
        {
            width = w; height = h;
            pixels = Enumerable.Repeat(fill, w * h).ToArray();
        }
    }

    public class Texture2D : Texture
    {
        public TextureFormat format { get; private set; }
        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.format = format;
            Resize(width, height, new Color(0.8f, 0.8f, 0.8f, 1f));
        }

        /// <summary>
        /// Coordinates index the pixel array directly, so a value outside the texture throws or
        /// reads a neighbouring row; Unity clamps or repeats them according to the wrap mode.
        /// </summary>
        public Color GetPixel(int x, int y) => pixels[y * width + x];
        public void SetPixel(int x, int y, Color c) => pixels[y * width + x] = c;
        public Color[] GetPixels() => (Color[])pixels.Clone();
        public void SetPixels(Color[] c) => pixels = (Color[])c.Clone();
        /// <summary>
        /// Apply does nothing here because the pixel array is the only copy of the texture; Unity
        /// uploads the changes to the GPU.
        /// </summary>
        public void Apply() { }

        /// <summary>Copies pixels from RenderTexture.active (rows counted from the bottom, as in Unity).</summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            var src = RenderTexture.active;
            if (src == null) throw new InvalidOperationException("ReadPixels needs RenderTexture.active (no screen here)");
            for (int y = 0; y < (int)source.height; y++)
                for (int x = 0; x < (int)source.width; x++)
                {
                    int sx = (int)source.x + x, sy = (int)source.y + y, dx = destX + x, dy = destY + y;
                    if (sx < src.width && sy < src.height && dx < width && dy < height)
                        pixels[dy * width + dx] = src.pixels[sy * src.width + sx];
                }
        }

        public bool LoadImage(byte[] data)
        {
            try
            {
                using (var ms = new MemoryStream(data))
                using (var bmp = new System.Drawing.Bitmap(ms))
                {
                    Resize(bmp.Width, bmp.Height, Color.clear);
                    for (int y = 0; y < bmp.Height; y++)
                        for (int x = 0; x < bmp.Width; x++)
                        {
                            var p = bmp.GetPixel(x, y);
                            pixels[(bmp.Height - 1 - y) * width + x] = new Color32(p.R, p.G, p.B, p.A);
                        }
                    format = TextureFormat.RGBA32;
                    return true;
                }
            }
            catch (ArgumentException) { return false; }
        }

        public byte[] EncodeToPNG()
        {
            bool alpha = format != TextureFormat.RGB24;
            using (var bmp = new System.Drawing.Bitmap(width, height, alpha ? System.Drawing.Imaging.PixelFormat.Format32bppArgb : System.Drawing.Imaging.PixelFormat.Format24bppRgb))
            {
                for (int y = 0; y < height; y++)
                    for (int x = 0; x < width; x++)
                    {
                        Color32 c = pixels[(height - 1 - y) * width + x];
                        bmp.SetPixel(x, y, System.Drawing.Color.FromArgb(alpha ? c.a : 255, c.r, c.g, c.b));
                    }
                using (var ms = new MemoryStream())
                {
                    bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                    return ms.ToArray();
                }
            }
        }
    }

    public class RenderTexture : Texture
    {
        public static RenderTexture active { get; set; }
        public int depth { get; }
        public int antiAliasing { get; set; } = 1;
        public RenderTexture(int width, int height, int depth) { this.depth = depth; Resize(width, height, Color.clear); }
        /// <summary>
        /// Create and Release do nothing here because the constructor already allocates the cleared
        /// pixel array; in Unity they allocate and free GPU memory.
        /// </summary>
        public bool Create() => true;
        public void Release() { }
    }

    public static class Graphics
    {
        /// <summary>
        /// The copy runs on the CPU and picks the nearest source pixel, ignoring filterMode. For
        /// example, a 4×4 source blitted into 2×2 takes source pixels (0,0), (2,0), (0,2) and
        /// (2,2). Unity draws the source on the GPU instead.
        /// </summary>
        public static void Blit(Texture source, RenderTexture dest)
        {
            for (int y = 0; y < dest.height; y++)
                for (int x = 0; x < dest.width; x++)
                    dest.pixels[y * dest.width + x] = source.pixels[(y * source.height / dest.height) * source.width + x * source.width / dest.width];
        }
    }

    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }

    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public Color backgroundColor { get; set; } = new Color(0.19215687f, 0.3019608f, 0.4745098f, 0f);
        public RenderTexture targetTexture { get; set; }
        public float depth { get; set; }
        public int pixelWidth => targetTexture != null ? targetTexture.width : Screen.width;
        public int pixelHeight => targetTexture != null ? targetTexture.height : Screen.height;
        public float aspect => (float)pixelWidth / pixelHeight;

        public static Camera main => UnityStandIn.Engine.Objects
            .Where(g => g.activeInHierarchy && g.tag == "MainCamera")
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        /// <summary>No renderer: the target is only cleared to the background colour.</summary>
        public void Render()
        {
            if (targetTexture == null) return;
            for (int i = 0; i < targetTexture.pixels.Length; i++) targetTexture.pixels[i] = backgroundColor;
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float t = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * l.z;
            return new Vector3((l.x / (t * aspect) * 0.5f + 0.5f) * pixelWidth, (l.y / t * 0.5f + 0.5f) * pixelHeight, l.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 s)
        {
            float t = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * s.z;
            var l = new Vector3((s.x / pixelWidth - 0.5f) * 2f * t * aspect, (s.y / pixelHeight - 0.5f) * 2f * t, s.z);
            return transform.position + transform.rotation * l;
        }
    }

    public enum LightType { Spot, Directional, Point }
    public enum LightShadows { None, Hard, Soft }

    public class Light : Behaviour
    {
        public LightType type { get; set; } = LightType.Directional;
        public Color color { get; set; } = Color.white;
        public float intensity { get; set; } = 1f;
        public LightShadows shadows { get; set; } = LightShadows.Soft;
        public float shadowStrength { get; set; } = 1f;
    }

    public static class RenderSettings
    {
        public static Material skybox { get; set; }
    }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
}
