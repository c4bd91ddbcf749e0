using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ItemIcon
{
    public static List<ItemIcon> icons = new List<ItemIcon>();
    public Transform capturePosition;
    public RawImage image;
    public MonoBehaviour user;

    public ItemIcon(Transform capture, RawImage img, MonoBehaviour owner)
    {
        capturePosition = capture;
        image = img;
        user = owner;
        icons.Add(this);
    }

    public static void RemoveIcon(ItemIcon icon, MonoBehaviour owner)
    {
        icons.Remove(icon);
    }
}
