using UnityEngine;

/// <summary>
/// Statistics of one theme: pairs found per picture (slots 1-10), the lock and the medal (0-3).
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
