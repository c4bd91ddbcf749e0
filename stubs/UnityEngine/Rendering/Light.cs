// Stand-in for Unity's Light: a Behaviour that keeps its type, intensity, range, angle, color and shadows; nothing
// is lit. Not the game.
namespace UnityEngine
{
    public enum LightType { Spot = 0, Directional = 1, Point = 2, Area = 3, Rectangle = 3, Disc = 4 }
    public enum LightShadows { None = 0, Hard = 1, Soft = 2 }

    public sealed class Light : Behaviour
    {
        public LightType type = LightType.Point;
        public float intensity = 1f, range = 10f, spotAngle = 30f;
        public Color color = Color.white;
        public LightShadows shadows = LightShadows.None;
    }
}
