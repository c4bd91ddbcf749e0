using UnityEngine;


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
    public void SetInfo()
    {
    }

    void Start()
    {
    }
    public void onStart()
    {

    }

    public GameObject unload()
    {
        return null;
    }
}
