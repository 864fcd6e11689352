using UnityEngine;

namespace Games.UI
{
    // the game's pooled-child helper under its own namespace: the NGUI extension does the work
    public static class NGUITools
    {
        public static GameObject GetChild(GameObject parent, GameObject pool, GameObject prefab)
        {
            return global::NGUITools.GetChild(parent, pool, prefab);
        }
    }
}
