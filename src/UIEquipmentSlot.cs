using UnityEngine;

/// <summary>
/// This is a simple example of a user slot -- the actual slot in which the player will place items the will equip.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
   public InvEquipment equipment;
   public InvBaseItem.Slot slot;

    /// <summary>
    /// With no equipment assigned, the slot shows no item.
    /// </summary>
    protected override InvGameItem observedItem
    {
        get
        {
            return (equipment != null) ? equipment.GetItem(slot) : null;
        }
    }

    /// <summary>
    /// Without equipment, the item is handed back unchanged, so nothing is swapped in.
    /// </summary>
    protected override InvGameItem Replace(InvGameItem item)
    {
        return (equipment != null) ? equipment.Replace(slot, item) : item;
    }
}
