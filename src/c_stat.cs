using UnityEngine;

/// <summary>
/// New levels are locked with an eleven-slot pair count array.
/// </summary>
[System.Serializable]
public class c_stat {
    public int[] pair_found;
    public bool locked;
    public int medal;
    
    public c_stat() {
        // Eleven slots; medal stays at the int default of zero.
        pair_found = new int[11];
        locked = true;

    }

}
