// Stand-in for Unity's Camera: a Behaviour that keeps its settings; the screen/viewport/world conversions are
// computed from its transform, fieldOfView (or orthographicSize) and Screen.width/height. Nothing is drawn. Not the game.
using System.Linq;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        public float fieldOfView = 60f, nearClipPlane = 0.3f, farClipPlane = 1000f, orthographicSize = 5f;
        public bool orthographic;
        public RenderTexture targetTexture;

        public static Camera main { get { return Host.All<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera")); } }
        /// <summary>
        /// pixelWidth and pixelHeight ignore any viewport rect in this stub; Unity's Camera scales
        /// the target's size by its rect.
        /// </summary>
        public int pixelWidth { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
        public int pixelHeight { get { return targetTexture != null ? targetTexture.height : Screen.height; } }
        public float aspect { get { return pixelHeight > 0 ? (float)pixelWidth / pixelHeight : 1f; } }

        // Half size of the view at distance 1 (perspective) or in world units (orthographic).
        Vector2 Half() { float h = orthographic ? orthographicSize : (float)System.Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); return new Vector2(h * aspect, h); }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            Vector2 h = Half();
            float d = orthographic || p.z == 0f ? 1f : p.z;
            return new Vector3(p.x / d / h.x * 0.5f + 0.5f, p.y / d / h.y * 0.5f + 0.5f, p.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = WorldToViewportPoint(position);
            return new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z);
        }
        public Ray ViewportPointToRay(Vector3 position)
        {
            Vector2 h = Half();
            Vector3 local = new Vector3((position.x - 0.5f) * 2f * h.x, (position.y - 0.5f) * 2f * h.y, 1f);
            if (orthographic) return new Ray(transform.position + transform.rotation * new Vector3(local.x, local.y, nearClipPlane), transform.forward);
            return new Ray(transform.position + transform.rotation * (local * nearClipPlane), transform.rotation * local);
        }
        /// <summary>
        /// Render draws nothing in this stub, unlike Unity, which renders the camera's view into
        /// its target.
        /// </summary>
        public void Render() { }
        public Ray ScreenPointToRay(Vector3 position)
        {
            return ViewportPointToRay(new Vector3(position.x / pixelWidth, position.y / pixelHeight, position.z));
        }
    }
}
