/*
 * Projects a world-space bounds box to a screen-space rectangle for one camera.
 */
using UnityEngine;

public static class VectorExtensions
{
    //screen rectangle around the eight corners of the bounds
    public static Rect cameraOnScreenRectangle(Bounds bounds, Camera cam)
    {
        Vector2 min = new Vector2(float.MaxValue, float.MaxValue), max = new Vector2(float.MinValue, float.MinValue);
        for (int i = 0; i < 8; i++)
        {
            // Bits 0, 1 and 2 of i choose the sign on x, y and z. For example, i = 5 (binary 101)
            // gives center + (+ex, -ey, +ez).
            Vector3 corner = bounds.center + Vector3.Scale(bounds.extents, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1));
            // WorldToScreenPoint returns a Vector3; assigning it to a Vector2 drops the depth and
            // keeps the pixel x and y.
            Vector2 p = cam.WorldToScreenPoint(corner);
            min = new Vector2(Mathf.Min(min.x, p.x), Mathf.Min(min.y, p.y));
            max = new Vector2(Mathf.Max(max.x, p.x), Mathf.Max(max.y, p.y));
        }
        return Rect.MinMaxRect(min.x, min.y, max.x, max.y);
    }
}
