using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Example script showing how you can equip random items.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
   public InvEquipment equipment;


    /// <summary>
    /// Does nothing without an equipment target or when the first database has no items.
    /// </summary>
    void OnClick()
    {
        if (equipment == null) return;

        // Get the list of available items.
        List<InvBaseItem> items = InvDatabase.list[0].items;

        // Make sure the list of items is valid.
        if (items.Count == 0) return;

        // Integer Random.Range excludes its upper bound, so quality is 0 to 11 and index stays
        // below items.Count.
        int maxLegendaryLevel = 12;
        // Choose a random item.
		int index = Random.Range(0, items.Count );
       

        // Equip the item.
        InvBaseItem bi = items[index];
        InvGameItem item = new InvGameItem(index, bi);
        item.quality = (InvGameItem.Quality)Random.Range(0, maxLegendaryLevel);
        item.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);
        equipment.Equip(item);
        
    }
}
