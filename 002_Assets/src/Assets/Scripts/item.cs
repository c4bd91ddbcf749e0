/*
 * Holds an item's type and capture transform, plus a nested gun component.
 */
using UnityEngine;

public class item : MonoBehaviour
{
    public enum Type { misc, gun }

    public Type type;
    public Transform capturePosition;

    public class gun : MonoBehaviour
    {
        public GameObject altItem;
    }
}
