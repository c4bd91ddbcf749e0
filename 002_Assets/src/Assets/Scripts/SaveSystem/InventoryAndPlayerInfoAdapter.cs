/*
 * A save adapter with plain player data (position, health array, money, item strings) and no
 * logic.
 */
using UnityEngine;

public class InventoryAndPlayerInfoAdapter : AbstractSaveAdapter
{
    public Vector3 playerPosition;
    public int[] playerHealth;
    public int money;
    public string[] items;
}
