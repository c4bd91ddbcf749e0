using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.HighDefinition;

public class possessVolume : MonoBehaviour
{
    private Volume ppVolume;
    private bool volumeOn = false;
    private LensDistortion Ldistortion;
    private DitherDown ddown;
    private float processWeight;
    private ColorAdjustments coloradj;

    public bool blind;

    // Start is called before the first frame update
    void Start()
    {
        ppVolume = GetComponent<Volume>();
    }

    // Update is called once per frame
    void Update()
    {
        // Closes a tenth of the gap each frame, so it depends on frame rate; from 0 it reaches
        // about 0.65 after 10 frames.
        processWeight = Mathf.Lerp(processWeight, volumeOn ? 1f : 0f, 0.1f);
        ppVolume.weight = processWeight;
    }

    public void volumeOnOff(bool on)
    {
        volumeOn = on;
    }
}
