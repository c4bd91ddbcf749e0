using UnityEngine;
using UnityEngine.UI;

public class ItemIcon
{
    public ItemIcon(Transform capture, RawImage img, MonoBehaviour owner)
    {
    }

    public static void RemoveIcon(ItemIcon icon, MonoBehaviour owner)
    {
    }
}
