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
    }

    public void onStart()
    {
    }

    public void setFaction(int faction)
    {
    }
    public void removeTarget()
    {
    }
    private void OnDisable()
    {
    }
    private void OnEnable()
    {
    }

    public void addTarget()
    {
    }

}
