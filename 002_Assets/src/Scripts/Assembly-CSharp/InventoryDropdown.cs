/*
 * Holds references to three UI Buttons (buy, sell and split) and has no logic.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryDropdown : MonoBehaviour
{
    public Button buy;
    public Button sell;
    public Button split;
}
