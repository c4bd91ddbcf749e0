// Stand-in for the third-party Kino.PostProcessing (HDRP) effects the game uses: data only, the volume
// components with their fields; no effect runs. Not the game.
using UnityEngine;
using UnityEngine.Rendering;

namespace Kino.PostProcessing
{
    public sealed class Recolor : VolumeComponent
    {
        public ColorParameter edgeColor = new ColorParameter(new Color(0f, 0f, 0f, 0f));
    }

    public sealed class Glitch : VolumeComponent
    {
        public ClampedFloatParameter block = new ClampedFloatParameter(0f, 0f, 1f);
        public ClampedFloatParameter jitter = new ClampedFloatParameter(0f, 0f, 1f);
    }
}
