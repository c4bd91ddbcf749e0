/*
 * Builds a slot icon from a capture transform with the scene's IconGenerator and shows it on a
 * RawImage; RemoveIcon destroys that texture.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemIcon
{
    public Texture2D texture;

    public ItemIcon(Transform capture, RawImage img, MonoBehaviour owner)
    {
        texture = Object.FindObjectOfType<IconGenerator>().generateSlotIcon(capture);
        img.texture = texture;
    }

    public static void RemoveIcon(ItemIcon icon, MonoBehaviour owner)
    {
        Object.Destroy(icon.texture);
    }
}
