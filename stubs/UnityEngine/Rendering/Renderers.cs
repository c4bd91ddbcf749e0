// Stand-in for Unity's Renderer, MeshRenderer, SkinnedMeshRenderer, SpriteRenderer, LineRenderer, TextMesh, Mesh and
// MeshFilter: components that keep their materials, property blocks and values; nothing is drawn. Not the game.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        Material[] shared = new Material[0];
        MaterialPropertyBlock block = new MaterialPropertyBlock();
        public bool enabled = true;
        public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }

        public Material sharedMaterial
        {
            get { return shared.Length > 0 ? shared[0] : null; }
            set { if (shared.Length == 0) shared = new Material[1]; else shared = (Material[])shared.Clone(); shared[0] = value; }
        }
        public Material[] sharedMaterials { get { return (Material[])shared.Clone(); } set { shared = (Material[])value.Clone(); } }

        // Like Unity: reading .material gives this renderer its own copy of the shared material.
        public Material material
        {
            get { return materials.Length > 0 ? materials[0] : null; }
            set { sharedMaterial = value; if (value != null) value.instanceOwner = this; }
        }
        public Material[] materials
        {
            get
            {
                Material[] s = (Material[])shared.Clone();
                for (int i = 0; i < s.Length; i++)
                    if (s[i] != null && s[i].instanceOwner != this)
                        s[i] = new Material(s[i]) { name = s[i].name + " (Instance)", instanceOwner = this };
                shared = s;
                return (Material[])s.Clone();
            }
            set { sharedMaterials = value; foreach (Material m in shared) if (m != null) m.instanceOwner = this; }
        }

        public bool HasPropertyBlock() { return !block.isEmpty; }
        public void SetPropertyBlock(MaterialPropertyBlock properties)
        {
            block = new MaterialPropertyBlock();
            if (properties != null) block.props = new Dictionary<string, object>(properties.props);
        }
        public void GetPropertyBlock(MaterialPropertyBlock dest) { dest.props = new Dictionary<string, object>(block.props); }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh;
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public sealed class LineRenderer : Renderer
    {
        Vector3[] points = new Vector3[0];
        public float startWidth = 1f, endWidth = 1f;
        public Color startColor = Color.white, endColor = Color.white;
        public bool useWorldSpace = true;
        public int positionCount { get { return points.Length; } set { System.Array.Resize(ref points, value); } }
        public void SetPosition(int index, Vector3 position) { points[index] = position; }
        public Vector3 GetPosition(int index) { return points[index]; }
        public void SetPositions(Vector3[] positions) { points = (Vector3[])positions.Clone(); }
    }

    public sealed class TextMesh : Component
    {
        public string text;
        public Color color = Color.white;
        public int fontSize;
    }

    public sealed class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public int[] triangles = new int[0];
    }

    public sealed class MeshFilter : Component
    {
        public Mesh sharedMesh;
        public Mesh mesh { get { return sharedMesh; } set { sharedMesh = value; } }
    }
}
