// Stand-in for Unity's Material, MaterialPropertyBlock, Shader (globals), Texture, Texture2D, RenderTexture and
// Sprite: they keep the values set on them; nothing is drawn. Not the game.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        static Dictionary<string, object> globals = new Dictionary<string, object>();
        /// <summary>
        /// Find returns a new Shader for any name in this stub, unlike Unity, which returns null
        /// when no shader of that name exists.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
        static T Get<T>(string name) { return globals.TryGetValue(name, out object v) && v is T t ? t : default(T); }
        public static void SetGlobalFloat(string name, float value) { globals[name] = value; }
        public static void SetGlobalVector(string name, Vector4 value) { globals[name] = value; }
        public static void SetGlobalTexture(string name, Texture value) { globals[name] = value; }
        public static void SetGlobalMatrix(string name, Matrix4x4 value) { globals[name] = value; }
        public static float GetGlobalFloat(string name) { return Get<float>(name); }
        public static Vector4 GetGlobalVector(string name) { return Get<Vector4>(name); }
    }

    public class Material : Object
    {
        internal Dictionary<string, object> props = new Dictionary<string, object>();
        internal HashSet<string> keywords = new HashSet<string>();
        internal Renderer instanceOwner;
        public Shader shader;
        public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }
        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            props = new Dictionary<string, object>(source.props);
            keywords = new HashSet<string>(source.keywords);
        }
        T Get<T>(string name) { return props.TryGetValue(name, out object v) && v is T t ? t : default(T); }
        public Color color { get { return props.ContainsKey("_Color") ? Get<Color>("_Color") : Color.white; } set { props["_Color"] = value; } }
        public void SetFloat(string name, float value) { props[name] = value; }
        public float GetFloat(string name) { return Get<float>(name); }
    }

    public sealed class MaterialPropertyBlock
    {
        internal Dictionary<string, object> props = new Dictionary<string, object>();
        T Get<T>(string name) { return props.TryGetValue(name, out object v) && v is T t ? t : default(T); }
        public void SetFloat(string name, float value) { props[name] = value; }
        public float GetFloat(string name) { return Get<float>(name); }
        public void SetColor(string name, Color value) { props[name] = value; }
        public Color GetColor(string name) { return Get<Color>(name); }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        /// <summary>
        /// Apply and ReadPixels do nothing in this stub, unlike Unity, where ReadPixels copies
        /// pixels from the active render target and Apply uploads them.
        /// </summary>
        public void Apply() { }
        public void ReadPixels(Rect source, int destX, int destY) { }
    }

    public class RenderTexture : Texture
    {
        public static RenderTexture active;
        /// <summary>
        /// The depth argument is ignored in this stub; Unity keeps it in the texture's depth.
        /// </summary>
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
    }

    public sealed class Sprite : Object
    {
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { name = texture != null ? texture.name : "" };
        }
    }
}
