using UnityEngine;

//Having a GO in the scene with a comp that exists on the inventory GO's that show it's stored information is easier than UI, which was the primary consideration of this approach
public class PreviewElement : MonoBehaviour
{
    /// <summary>
    /// The inventory item whose stored information this scene object shows.
    /// </summary>
    public ItemInfo originalItem;
}
