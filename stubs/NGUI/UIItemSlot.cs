// Replacement for the NGUI library's item slot base class, which can't be had here: own code, written
// from its caller UIEquipmentSlot.
using UnityEngine;

/// <summary>A slot that shows an item; a click swaps the item held on the cursor with the slot's.</summary>
public abstract class UIItemSlot : MonoBehaviour
{
    /// <summary>The item held on the cursor, shared by every slot.</summary>
    public static InvGameItem heldItem;

    protected abstract InvGameItem observedItem { get; }

    protected abstract InvGameItem Replace(InvGameItem item);

    void OnClick()
    {
        heldItem = Replace(heldItem);
    }
}
