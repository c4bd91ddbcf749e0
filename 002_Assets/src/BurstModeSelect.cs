/*
 * One icon in the burst mode selector. It captures its rest position and highlight color at start.
 * burstIconOpacity then fades it, shows the highlight only for the selected mode and stacks it
 * below the others by index.
 */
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
        if (!started) onStart();
    }
    public void onStart()
    {
        started = true;
        rect = GetComponent<RectTransform>();
        startPos = rect.anchoredPosition;
        // Stored so the highlight's hue can be reapplied with a new alpha after being cleared.
        highlightColor = color.color;
    }
    public void setIcon(Sprite sprite)
    {
        icon.sprite = sprite;
    }

    //opacity 0-255; the selected mode's icon is lit, each icon sits a row below the one before
    public void burstIconOpacity(float opacity, int index, bool selected)
    {
        // For example, an opacity of 128 becomes an alpha of about 0.5.
        float a = opacity / 255f;
        background.color = new Color(background.color.r, background.color.g, background.color.b, a);
        icon.color = new Color(icon.color.r, icon.color.g, icon.color.b, a);
        color.color = selected ? new Color(highlightColor.r, highlightColor.g, highlightColor.b, a) : Color.clear;
        // With index 2 and a height of 30, the icon sits 60 units below its start.
        rect.anchoredPosition = startPos - new Vector2(0, index * rect.sizeDelta.y);
    }

}
