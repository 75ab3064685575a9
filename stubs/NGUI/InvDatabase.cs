// Replacement for the NGUI library's item database, which can't be had here: own code, written from
// its callers in EquipItems and EquipRandomItem.
using System.Collections.Generic;
using UnityEngine;

/// <summary>A component holding item definitions; the scene's databases are listed statically.</summary>
public class InvDatabase : MonoBehaviour
{
    static readonly List<InvDatabase> all = new List<InvDatabase>();

    public List<InvBaseItem> items = new List<InvBaseItem>();

    /// <summary>The databases of the running scene.</summary>
    public static InvDatabase[] list
    {
        get
        {
            all.RemoveAll(db => !db);
            return all.ToArray();
        }
    }

    void Awake()
    {
        all.Add(this);
    }

    /// <summary>The item with that id16 in any database, else null.</summary>
    public static InvBaseItem FindByID(int id)
    {
        foreach (InvDatabase db in list)
        {
            InvBaseItem item = db.items.Find(i => i.id16 == id);
            if (item != null) return item;
        }
        return null;
    }
}
