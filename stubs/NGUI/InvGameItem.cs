// Replacement for the NGUI library's inventory item instance, which can't be had here: own code,
// written from its callers in EquipItems, EquipRandomItem and UIEquipmentSlot.

/// <summary>An item as the player holds it: a base item with a quality and a level.</summary>
public class InvGameItem
{
    /// <summary>Twelve grades, 0 to 11.</summary>
    public enum Quality
    {
        Worn,
        Plain,
        Fine,
        Sturdy,
        Sharp,
        Balanced,
        Tempered,
        Masterwork,
        Rare,
        Heroic,
        Mythic,
        Legendary,
    }

    public int id;
    public Quality quality;
    public int itemLevel;
    public InvBaseItem baseItem;

    public InvGameItem(int id, InvBaseItem baseItem)
    {
        this.id = id;
        this.baseItem = baseItem;
    }
}
