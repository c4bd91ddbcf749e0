using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class BurstModeSelect : MonoBehaviour
{


    public Image background;
    public Image icon;
    public Image color;
    RectTransform rect;
    Vector2 startPos;
    Color highlightColor;
    bool started;
    [HideInInspector]
    public float SelectorOpacity;

    void Start()
    {

    }
    public void onStart()
    {

    }
    public void setIcon(Sprite sprite)
    {
    }

    public void burstIconOpacity(float opacity, int index, bool selected)
    {

    }

}
