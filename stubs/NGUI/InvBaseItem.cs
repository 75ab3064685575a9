// Replacement for the NGUI library's inventory item definition, which can't be had here: own code,
// written from its callers in EquipItems, EquipRandomItem and UIEquipmentSlot.

/// <summary>An item definition kept in an InvDatabase.</summary>
public class InvBaseItem
{
    public enum Slot
    {
        None,
        Weapon,
        Shield,
        Body,
        Head,
    }

    public int id16;
    public string name;
    public Slot slot;
    public int minItemLevel = 1;
    public int maxItemLevel = 50;
}
