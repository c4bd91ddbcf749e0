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

        public Material sharedMaterial
        {
            get { return shared.Length > 0 ? shared[0] : null; }
            set { if (shared.Length == 0) shared = new Material[1]; shared[0] = value; }
        }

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
                for (int i = 0; i < shared.Length; i++)
                    if (shared[i] != null && shared[i].instanceOwner != this)
                        shared[i] = new Material(shared[i]) { name = shared[i].name + " (Instance)", instanceOwner = this };
                return (Material[])shared.Clone();
            }
            set { shared = (Material[])value.Clone(); foreach (Material m in shared) if (m != null) m.instanceOwner = this; }
        }

        public void SetPropertyBlock(MaterialPropertyBlock properties)
        {
            block = new MaterialPropertyBlock();
            if (properties != null) block.props = new Dictionary<string, object>(properties.props);
        }
        public void GetPropertyBlock(MaterialPropertyBlock dest) { dest.props = new Dictionary<string, object>(block.props); }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer { }

    public sealed class SpriteRenderer : Renderer { }

    public sealed class LineRenderer : Renderer { }

    /// <summary>
    /// TextMesh keeps no text here and Mesh below keeps no vertices, unlike Unity's classes, which
    /// hold both.
    /// </summary>
    public sealed class TextMesh : Component { }

    public sealed class Mesh : Object { }

    public sealed class MeshFilter : Component { }
}
