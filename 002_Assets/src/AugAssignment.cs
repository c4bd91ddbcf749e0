using TMPro;
using UnityEngine;

public class AugAssignment : MonoBehaviour
{
    public InventoryAug assignedAug;
    public int assignedNumber;
    RightPanel panel;
    bool started;
    public SpriteRenderer Icon;
    public TextMeshPro Fslot;
    Inventory3D inv;
    AugSelect augs;
    ObjectHighlight highlightScript;
    void Start()
    {
    }
    public void onStart()
    {
    }

    public void augDrag()
    {

    }

    public void augClick()
    {

    }

    public void assignAug(InventoryAug aug, bool assignonStart = false)
    {

    }

    public void assignNumber(int assigned)
    {

    }

    public void augHover()
    {

    }

    public void augHoverExit()
    {

    }

    public void showSlotKey()
    {

    }
}
