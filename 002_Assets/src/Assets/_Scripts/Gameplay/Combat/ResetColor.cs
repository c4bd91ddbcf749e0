using UnityEngine;
using UnityEngine.UI;

public class ResetColor : MonoBehaviour
{
    public bool reset;
    public Color startColor = Color.white;

    //puts the colour of every graphic underneath back to its start colour
    public void ResetColors()
    {
        foreach (Graphic g in GetComponentsInChildren<Graphic>()) g.color = startColor;
        reset = false;
    }
}
