// Replacement for the NGUI library's helper class, which can't be had here: own code, written from
// its callers in EquipItems and EquipRandomItem.
using UnityEngine;

public static class NGUITools
{
    /// <summary>A random int from min to max, both included.</summary>
    public static int RandomRange(int min, int max)
    {
        return Random.Range(min, max + 1);
    }
}
