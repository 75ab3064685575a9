/*
 * Equips one item per listed ID onto this object's InvEquipment when the scene starts, adding that
 * component if it is missing, then removes this script. Each ID is looked up in InvDatabase and
 * given a random quality and item level before being equipped. IDs that don't resolve are logged
 * and skipped.
 */
using UnityEngine;

/// <summary>
/// Example script showing how you can equip random items.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour {

   public int[] itemIDs;


   void Start() {
     
        if (itemIDs != null && itemIDs.Length > 0)
        {
            InvEquipment eq = GetComponent<InvEquipment>();
            if (eq == null) eq = gameObject.AddComponent<InvEquipment>();

            int maxLegendaryLevel = 12;
            for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
            {
                int id = itemIDs[i];
                InvBaseItem bi = InvDatabase.FindByID(id);

                if (bi != null)
                {
                    InvGameItem item = new InvGameItem(id, bi);
                    // Random.Range with int arguments excludes the upper bound, so the quality
                    // value is 0 to 11.
                    item.quality = (InvGameItem.Quality)Random.Range(0, maxLegendaryLevel);
                    item.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);
                    eq.Equip(item);
                }
                else
                {
                    Debug.LogWarning("Can't resolve the item ID of "+ id);
                }
            }
        }

        // Only this component is destroyed, not the game object, and this runs even when the list
        // is empty, so equipping happens once.
        Destroy(this);
    }
}
