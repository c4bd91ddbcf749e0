// Stand-in for Unity's RectTransform and Canvas: anchors, pivot, sizeDelta and anchoredPosition laid out against the
// parent rect as Unity does (a root Canvas spans the Screen); nothing is drawn. Not the game.
namespace UnityEngine
{
    public class RectTransform : Transform
    {
        Vector2 _anchorMin = new Vector2(0.5f, 0.5f), _anchorMax = new Vector2(0.5f, 0.5f), _pivot = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta = new Vector2(100f, 100f);

        static Vector2 Mul(Vector2 a, Vector2 b) { return new Vector2(a.x * b.x, a.y * b.y); }
        Rect ParentRect() { return parent is RectTransform p ? p.rect : new Rect(0f, 0f, 0f, 0f); }
        Vector2 AnchorPoint()
        {
            Rect pr = ParentRect();
            return pr.min + Mul(pr.size, _anchorMin + Mul(_anchorMax - _anchorMin, _pivot));
        }

        public Vector2 anchoredPosition
        {
            get { return (Vector2)localPosition - AnchorPoint(); }
            set { Vector2 p = AnchorPoint() + value; localPosition = new Vector3(p.x, p.y, localPosition.z); }
        }
        public Rect rect
        {
            get
            {
                if (!(parent is RectTransform) && GetComponent<Canvas>() != null) return new Rect(-Screen.width / 2f, -Screen.height / 2f, Screen.width, Screen.height);
                Vector2 size = Mul(ParentRect().size, _anchorMax - _anchorMin) + sizeDelta;
                return new Rect(-_pivot.x * size.x, -_pivot.y * size.y, size.x, size.y);
            }
        }
        public Vector2 offsetMax
        {
            get { return anchoredPosition + Mul(sizeDelta, Vector2.one - _pivot); }
            set { Vector2 d = value - offsetMax; Vector2 a = anchoredPosition; sizeDelta += d; anchoredPosition = a + Mul(d, _pivot); }
        }
        public void GetWorldCorners(Vector3[] corners)
        {
            Rect r = rect;
            corners[0] = TransformPoint(new Vector3(r.xMin, r.yMin)); corners[1] = TransformPoint(new Vector3(r.xMin, r.yMax));
            corners[2] = TransformPoint(new Vector3(r.xMax, r.yMax)); corners[3] = TransformPoint(new Vector3(r.xMax, r.yMin));
        }
    }

    public sealed class Canvas : Behaviour { }
}
