// Stand-in for PoolManager (PathologicalGames): named spawn pools that reuse despawned instances.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public static class PoolManager
	{
		public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
	}

	public class SpawnPool : MonoBehaviour
	{
		public string poolName;
		public List<Transform> prefabs = new List<Transform>();
		readonly Dictionary<Transform, Transform> prefabOf = new Dictionary<Transform, Transform>();

		void Awake()
		{
			PoolManager.Pools[poolName] = this;
		}

		void OnDestroy()
		{
			SpawnPool pool;
			if (PoolManager.Pools.TryGetValue(poolName, out pool) && pool == this) PoolManager.Pools.Remove(poolName);
		}

		/// <summary>
		/// Sends no OnSpawned message to the instance, and Despawn sends no OnDespawned;
		/// PoolManager sends both.
		/// </summary>
		public Transform Spawn(Transform prefab, Vector3 position, Quaternion rotation)
		{
			Transform instance = null;
			foreach (var pair in prefabOf)
			{
				if (pair.Value == prefab && pair.Key != null && !pair.Key.gameObject.activeSelf) { instance = pair.Key; break; }
			}
			if (instance == null)
			{
				instance = (Transform)Instantiate(prefab, position, rotation);
				prefabOf[instance] = prefab;
			}
			instance.parent = transform;
			instance.position = position;
			instance.rotation = rotation;
			instance.gameObject.SetActive(true);
			return instance;
		}

		public Transform Spawn(string prefabName, Vector3 position, Quaternion rotation)
		{
			return Spawn(prefabs.Find(p => p.name == prefabName), position, rotation);
		}

		public void Despawn(Transform instance)
		{
			instance.gameObject.SetActive(false);
		}
	}
}
