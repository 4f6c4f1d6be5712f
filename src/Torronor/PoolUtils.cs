/*
 * Static shortcuts to one PathologicalGames pool, looked up by POOL_KEY in PoolManager.Pools on
 * every call. Spawn takes a prefab Transform or a prefab name and returns the spawned Transform or
 * one of its components.
 */
using PathologicalGames;
using UnityEngine;

namespace Torronor
{
    public static class PoolUtils
    {
        public static string POOL_KEY = EncryptManager.decode("JhpBGBs=");

        /// <summary>
        /// Returns GetComponent&lt;T&gt; of the spawned instance. This is null when the prefab has
        /// no T, though the instance stays spawned.
        /// </summary>
        public static T Spawn<T>(Transform transform, Vector3 position, Quaternion rotation) where T : Component
        {
            return PoolManager.Pools[POOL_KEY].Spawn(transform, position, rotation).GetComponent<T>();
        }

        public static T Spawn<T>(string prefabName, Vector3 position, Quaternion rotation) where T : Component
        {
            return PoolManager.Pools[POOL_KEY].Spawn(prefabName, position, rotation).GetComponent<T>();
        }

        public static Transform Spawn(string prefabName, Vector3 position, Quaternion rotation)
        {
            return PoolManager.Pools[POOL_KEY].Spawn(prefabName, position, rotation);
        }

        public static Transform Spawn(Transform transform, Vector3 position, Quaternion rotation)
        {
            return PoolManager.Pools[POOL_KEY].Spawn(transform, position, rotation);
        }

        public static void Despawn(Transform transform)
        {
            // Only an active object is passed to the pool; an inactive one is left as it is.
            if (transform.gameObject.activeSelf)
            {
                PoolManager.Pools[POOL_KEY].Despawn(transform);
            }
        }
    }
}
