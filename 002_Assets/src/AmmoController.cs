/*
 * Lists the ammo types by name, each with the box prefab spawned when that ammo is unloaded.
 */
using UnityEngine;

public class AmmoController : MonoBehaviour
{
    [System.Serializable]
    public struct ammoType
    {
        public string name;
        public GameObject boxPrefab;
    }
    public ammoType[] ammotypes;
}
