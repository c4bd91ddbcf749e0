/*
 * Fills one quest row from a questLogItem and toggles between a collapsed row showing the name and
 * an expanded row showing the description and first image, then asks its QuestLog to restack the
 * rows.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class QuestLogEntry : MonoBehaviour
{
    public string description;
    public TextMeshProUGUI shortDesc;
    public TextMeshProUGUI longDesc;
    public RectTransform rect;
    public RawImage image;
    public bool completed;
    public float verticalSize;
    public Texture2D[] testTextures;
    public QuestLog log;
    public Button button;

    public void setQuestLogEntry(QuestLog.questLogItem questItem)
    {
        description = questItem.questDescription;
        shortDesc.text = questItem.name;
        longDesc.text = questItem.questDescription;

        if (questItem.attachedImages != null && questItem.attachedImages.Length > 0)
        {
            // Only the first attached image is shown.
            image.texture = questItem.attachedImages[0];
        }
        else
        {
            image.texture = null;
        }

        // New rows start collapsed.
        Expand(false);
    }

    public void Expand(bool isExpanding)
    {
        longDesc.gameObject.SetActive(isExpanding);
        image.gameObject.SetActive(isExpanding && image.texture != null);
        // Collapsed, the row is as tall as the name text needs. Expanded, it takes the fixed
        // verticalSize.
        rect.sizeDelta = new Vector2(rect.sizeDelta.x, isExpanding ? verticalSize : shortDesc.preferredHeight);

        if (log)
        {
            log.ResizeContents();
        }
    }
}
