/*
 * Sets a UI material and image to a grey equal to the slider value × slidertimes. For example, 0.5
 * × 2 = 1 gives white.
 */
using UnityEngine;
using UnityEngine.UI;

public class brightnessslider : MonoBehaviour
{
    public Material uimaterial;
    public Image uimage;
    public Slider slide;
    public float slidertimes;

    void Start()
    {
        changedcolor();
    }

    public void changedcolor()
    {
        float brightness = slide.value * slidertimes;
        uimaterial.color = new Color(brightness, brightness, brightness, 1f);
        // The image copies the material's color, so both show the same grey.
        uimage.color = uimaterial.color;
    }
}
