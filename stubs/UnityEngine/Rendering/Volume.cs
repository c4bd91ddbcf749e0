// Stand-in for Unity's UnityEngine.Rendering volume framework (Volume, VolumeProfile, VolumeComponent and the
// parameter types): plain data that keeps what is set on it; no post-processing runs. Not the game.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Rendering
{
    public class Volume : MonoBehaviour
    {
        public float weight = 1f;
        public VolumeProfile profile;
    }

    public sealed class VolumeProfile : ScriptableObject
    {
        public List<VolumeComponent> components = new List<VolumeComponent>();
        public bool TryGet<T>(out T component) where T : VolumeComponent
        {
            component = components.OfType<T>().FirstOrDefault();
            return component != null;
        }
        /// <summary>
        /// The overrides argument is ignored in this stub; Unity sets every parameter's override
        /// state from it and throws if the profile already holds a component of that type.
        /// </summary>
        public T Add<T>(bool overrides = false) where T : VolumeComponent
        {
            T c = CreateInstance<T>();
            components.Add(c);
            return c;
        }
    }

    public class VolumeComponent : ScriptableObject { }

    public class VolumeParameter<T>
    {
        public virtual T value { get; set; }
        public VolumeParameter(T value) { this.value = value; }
    }
    public class FloatParameter : VolumeParameter<float> { public FloatParameter(float value) : base(value) { } }
    public class ClampedFloatParameter : FloatParameter
    {
        public float min, max;
        public ClampedFloatParameter(float value, float min, float max) : base(value) { this.min = min; this.max = max; this.value = value; }
        public override float value { get { return base.value; } set { base.value = Mathf.Clamp(value, min, max); } }
    }
    public class MinFloatParameter : FloatParameter
    {
        public float min;
        public MinFloatParameter(float value, float min) : base(value) { this.min = min; this.value = value; }
        public override float value { get { return base.value; } set { base.value = Mathf.Max(value, min); } }
    }
    public class ColorParameter : VolumeParameter<Color> { public ColorParameter(Color value) : base(value) { } }
}
