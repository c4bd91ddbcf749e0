/*
 * Registers this object with the AIController as something NPCs can see, filed under its faction
 * number. setFaction removes the entry and adds it again, so it moves to the new faction's list.
 * With RemoveOnDeactivate set, disabling and re-enabling drop and restore the entry.
 */
using UnityEngine;

public class AITarget : MonoBehaviour
{
    [HideInInspector]
    public damageScript DMG;

    [HideInInspector]
    public int FactionNo;
    [HideInInspector]
    public string Faction;

    AIController AIC;
    bool started;
    public bool customTarget;
    public bool RemoveOnDeactivate;

    void Start()
    {
        if (!started)
            onStart();
    }

    public void onStart()
    {
        AIC = FindObjectOfType<AIController>();
        DMG = GetComponent<damageScript>();
        started = true;
        addTarget();
    }

    public void setFaction(int faction)
    {
        removeTarget();
        FactionNo = faction;
        Faction = AIC.factions[faction].name;
        addTarget();
    }
    public void removeTarget()
    {
        AIC.RemoveTarget(this);
    }
    private void OnDisable()
    {
        // OnEnable runs before Start on the first enable, when AIC is still unset. The started
        // flag keeps it from being used then.
        if (started && RemoveOnDeactivate)
            removeTarget();
    }
    private void OnEnable()
    {
        if (started && RemoveOnDeactivate)
            addTarget();
    }

    public void addTarget()
    {
        AIC.AddTarget(this);
    }

}
