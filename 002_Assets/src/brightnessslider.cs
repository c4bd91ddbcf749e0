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

    }

    public void changedcolor()
    {

    }
}
