// Stand-in for Unity's HDRP types the game uses (UnityEngine.Rendering.HighDefinition): light data, the cached
// shadow manager, sky and post-process volume components, decal projector. They keep their values; nothing is
// rendered. Not the game.
namespace UnityEngine.Rendering.HighDefinition
{
    public class HDAdditionalLightData : MonoBehaviour
    {
        public float innerSpotPercent, volumetricDimmer = 1f;
        // Host side (not Unity's): how many times a shadow map render was requested.
        public int shadowMapRequests;
        public void RequestShadowMapRendering() { shadowMapRequests++; }
    }

    public class HDCachedShadowManager
    {
        public static HDCachedShadowManager instance { get; } = new HDCachedShadowManager();
        public void ForceRegisterLight(HDAdditionalLightData lightData) { }
    }

    public sealed class HDRISky : VolumeComponent { }

    public sealed class LensDistortion : VolumeComponent { }

    public sealed class ColorAdjustments : VolumeComponent { }

    public sealed class DepthOfField : VolumeComponent
    {
        public MinFloatParameter focusDistance = new MinFloatParameter(10f, 0.1f);
    }

    public class DecalProjector : MonoBehaviour
    {
        public Material material;
        public Vector3 size = new Vector3(1f, 1f, 1f);
    }
}
