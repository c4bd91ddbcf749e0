/*
 * Describes an item's name, value, grid size (1 by 1 by default) and grid position. RunRenderers
 * switches every child renderer on or off, including renderers on inactive children.
 */
using UnityEngine;

public class ItemInfo : MonoBehaviour
{
    [System.Serializable]
    public struct rendererMaterials
    {
        public Renderer renderer;
        public Material[] materials;
    }

    public string itemName;
    public int value;
    public bool disableDelayedStart;
    public Vector2Int size = new Vector2Int(1, 1);
    [HideInInspector]
    public Vector2 positioncoordinate;

    public void setStatus()
    {
    }

    public void RunRenderers(bool on, bool firstPerson, bool fromDeath = false)
    {
        foreach (Renderer r in GetComponentsInChildren<Renderer>(true))
            r.enabled = on;
    }
}
