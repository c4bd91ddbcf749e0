/*
 * An abstract, empty MonoBehaviour base; InventoryAndPlayerInfoAdapter derives from it.
 */
using UnityEngine;

public abstract class AbstractSaveAdapter : MonoBehaviour
{
}
