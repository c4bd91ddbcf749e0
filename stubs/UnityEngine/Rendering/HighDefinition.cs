// Stand-in for Unity's HDRP types the game uses (UnityEngine.Rendering.HighDefinition): light data, the cached
// shadow manager, sky and post-process volume components, decal projector. They keep their values; nothing is
// rendered. Not the game.
using System.Collections.Generic;

namespace UnityEngine.Rendering.HighDefinition
{
    public class HDAdditionalLightData : MonoBehaviour
    {
        public float innerSpotPercent, volumetricDimmer = 1f;
        /// <summary>Host side (not Unity's): how many times a shadow map render was requested.</summary>
        public int shadowMapRequests;
        public void RequestShadowMapRendering() { shadowMapRequests++; }
    }

    public class HDCachedShadowManager
    {
        public static HDCachedShadowManager instance { get; } = new HDCachedShadowManager();
        /// <summary>Host side (not Unity's): the lights registered for cached shadows.</summary>
        public List<HDAdditionalLightData> registered = new List<HDAdditionalLightData>();
        public void ForceRegisterLight(HDAdditionalLightData lightData) { if (!registered.Contains(lightData)) registered.Add(lightData); }
        public void ForceEvictLight(HDAdditionalLightData lightData) { registered.Remove(lightData); }
        public void RequestShadowMapRendering(HDAdditionalLightData light) { light.RequestShadowMapRendering(); }
    }

    public sealed class CubemapParameter : VolumeParameter<Texture> { public CubemapParameter(Texture value, bool overrideState = false) : base(value, overrideState) { } }

    public sealed class HDRISky : VolumeComponent
    {
        public CubemapParameter hdriSky = new CubemapParameter(null);
        public FloatParameter rotation = new FloatParameter(0f), exposure = new FloatParameter(0f);
    }

    public sealed class LensDistortion : VolumeComponent
    {
        public ClampedFloatParameter intensity = new ClampedFloatParameter(0f, -1f, 1f);
        public ClampedFloatParameter scale = new ClampedFloatParameter(1f, 0.01f, 5f);
    }

    public sealed class ColorAdjustments : VolumeComponent
    {
        public FloatParameter postExposure = new FloatParameter(0f);
        public ClampedFloatParameter contrast = new ClampedFloatParameter(0f, -100f, 100f);
        public ClampedFloatParameter hueShift = new ClampedFloatParameter(0f, -180f, 180f);
        public ClampedFloatParameter saturation = new ClampedFloatParameter(0f, -100f, 100f);
        public ColorParameter colorFilter = new ColorParameter(Color.white);
    }

    public sealed class DepthOfField : VolumeComponent
    {
        public MinFloatParameter focusDistance = new MinFloatParameter(10f, 0.1f);
    }

    public class DecalProjector : MonoBehaviour
    {
        public Material material;
        public Vector3 size = new Vector3(1f, 1f, 1f), pivot;
        public float drawDistance = 1000f, fadeFactor = 1f;
    }
}
