using UnityEngine;

public class InventoryDropdown : MonoBehaviour
{
}
