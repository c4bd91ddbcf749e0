// Stand-in for Unity's RectTransform and Canvas: anchors and pivot at Unity's default, the centre, so the rect is
// sizeDelta around the pivot and anchoredPosition is measured from the centre of the parent rect (a root Canvas spans
// the Screen); nothing is drawn. Not the game.
namespace UnityEngine
{
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100f, 100f);

        Vector2 AnchorPoint()
        {
            Rect pr = parent is RectTransform p ? p.rect : new Rect(0f, 0f, 0f, 0f);
            return pr.min + pr.size / 2f;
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
                return new Rect(-sizeDelta.x / 2f, -sizeDelta.y / 2f, sizeDelta.x, sizeDelta.y);
            }
        }
        public Vector2 offsetMax
        {
            get { return anchoredPosition + sizeDelta / 2f; }
            set { Vector2 d = value - offsetMax; Vector2 a = anchoredPosition; sizeDelta += d; anchoredPosition = a + d / 2f; }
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
