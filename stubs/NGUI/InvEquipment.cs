// Replacement for the NGUI library's equipment component, which can't be had here: own code, written
// from its callers in EquipItems, EquipRandomItem and UIEquipmentSlot.
using System;
using UnityEngine;

/// <summary>The items a character wears, one a slot.</summary>
public class InvEquipment : MonoBehaviour
{
    /// <summary>The equipped items, indexed by slot.</summary>
    public InvGameItem[] equippedItems = new InvGameItem[Enum.GetValues(typeof(InvBaseItem.Slot)).Length];

    /// <summary>Puts the item into its base item's slot and returns the item it replaced.</summary>
    public InvGameItem Equip(InvGameItem item)
    {
        return Replace(item.baseItem.slot, item);
    }

    public InvGameItem GetItem(InvBaseItem.Slot slot)
    {
        return equippedItems[(int)slot];
    }

    /// <summary>Puts the item (or nothing) into the slot and returns the item it replaced.</summary>
    public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
    {
        InvGameItem previous = equippedItems[(int)slot];
        equippedItems[(int)slot] = item;
        return previous;
    }
}
