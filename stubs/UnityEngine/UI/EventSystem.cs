// Stand-in for Unity's UnityEngine.EventSystems: EventSystem.current, selection, and IsPointerOverGameObject tested
// against the screen rects of active graphics under a root Canvas. No input module. Not the game.
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour { }

    public class PointerEventData { }

    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; set; }

        void OnEnable() { if (current == null) current = this; }
        void OnDisable() { if (current == this) current = null; }

        /// <summary>
        /// Every active Graphic counts here, unlike Unity, which only hits those marked as raycast
        /// targets.
        /// </summary>
        public bool IsPointerOverGameObject()
        {
            Vector2 mouse = Input.mousePosition;
            Vector3[] c = new Vector3[4];
            foreach (Graphic g in Host.All<Graphic>())
            {
                RectTransform rt = g.rectTransform;
                Canvas canvas = g.GetComponentInParent<Canvas>();
                if (rt == null || canvas == null) continue;
                Canvas[] canvases = canvas.GetComponentsInParent<Canvas>();
                Transform root = canvases[canvases.Length - 1].transform;
                rt.GetWorldCorners(c);
                Vector2 min = (Vector2)root.InverseTransformPoint(c[0]) + new Vector2(Screen.width / 2f, Screen.height / 2f);
                Vector2 max = (Vector2)root.InverseTransformPoint(c[2]) + new Vector2(Screen.width / 2f, Screen.height / 2f);
                if (mouse.x >= min.x && mouse.x <= max.x && mouse.y >= min.y && mouse.y <= max.y) return true;
            }
            return false;
        }
    }
}
