/*
 * One aug hotkey slot. Clicking it while holding an InventoryAug assigns that aug, makes it
 * available in AugSelect and returns the item to the inventory. The slot number picks which
 * AugSelect key bind the label shows, and AugSelect toggles the slot's aug with that key.
 */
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
        if (!started)
            onStart();
    }
    public void onStart()
    {
        panel = FindObjectOfType<RightPanel>();
        inv = FindObjectOfType<Inventory3D>();
        augs = FindObjectOfType<AugSelect>();
        highlightScript = FindObjectOfType<ObjectHighlight>();
        started = true;
    }

    public void augDrag()
    {

    }

    public void augClick()
    {
        // Only acts when the held item carries an InventoryAug.
        ItemInfo held = inv.currentlyHeldItem;
        if (held != null && held.GetComponent<InventoryAug>())
        {
            assignAug(held.GetComponent<InventoryAug>());
            inv.returnItemToInventory(held);
        }
    }

    public void assignAug(InventoryAug aug, bool assignonStart = false)
    {
        assignedAug = aug;
        augs.addAug(aug);
        showSlotKey();
    }

    public void assignNumber(int assigned)
    {
        assignedNumber = assigned;
        showSlotKey();
    }

    public void augHover()
    {

    }

    public void augHoverExit()
    {

    }

    public void showSlotKey()
    {
        // Reads augSlotBinds, which AugSelect fills for this index before calling assignNumber.
        // The number must be a valid slot index.
        Fslot.text = augs.augSlotBinds[assignedNumber].Key.ToString();
    }
}
