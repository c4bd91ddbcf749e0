/*
 * An empty component that derives from MonoBehaviour directly, not from AbstractSaveHandler.
 */
using UnityEngine;

public class InventorySaveHandler : MonoBehaviour
{
}
