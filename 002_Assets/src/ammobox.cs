using UnityEngine;


/// <summary>
/// Runs in the editor as well, so onStart also fires in edit mode.
/// </summary>
[ExecuteInEditMode]
public class ammobox : MonoBehaviour
{
    public bool isMagazine = true;
    public AmmoController ammoController;
    [HideInInspector]
    public AmmoController.ammoType ammotype;
    [HideInInspector]
    public AmmoController.ammoType[] ammotypes;
    [HideInInspector]
    public string choice;
    public Vector2 caseScale = new Vector2(1,1);
    public int ammoNumber;
    public int ammoAmount;
    public int ammoLimit;
    [HideInInspector]
    public int currentAmmoCount;
    public int customMagCount;
    [HideInInspector]
    public bool started = false;
    public ItemInfo iteminfo;
    public bool cantBeMerged;
    //picks the ammo type named by choice and names the item after it
    public void SetInfo()
    {
        ammotypes = ammoController.ammotypes;
        // Array.Find returns a default entry, with no boxPrefab, when no name matches choice.
        ammotype = System.Array.Find(ammotypes, a => a.name == choice);
        iteminfo.itemName = choice;
    }

    void Start()
    {
        if (!started) onStart();
    }
    public void onStart()
    {
        started = true;
        // A positive customMagCount replaces the amount set in the inspector.
        if (customMagCount > 0) ammoAmount = customMagCount;
        currentAmmoCount = ammoAmount;
        SetInfo();
    }

    //the rounds go into a box of this ammo type, the magazine is left empty
    public GameObject unload()
    {
        GameObject box = Instantiate(ammotype.boxPrefab, transform.position, transform.rotation);
        // The new box's own onStart copies this amount into currentAmmoCount, unless its prefab
        // has a positive customMagCount.
        box.GetComponent<ammobox>().ammoAmount = ammoAmount;
        ammoAmount = 0;
        currentAmmoCount = 0;
        return box;
    }
}
