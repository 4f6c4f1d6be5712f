using System.Collections;
using UnityEngine;
using Torronor;

/// <summary>
/// Pooled explosion effect; goes back to the pool duration seconds after it is spawned.
/// </summary>
public class Explosion : MonoBehaviour {
	public float duration = 0.5f;

	void OnEnable(){
		StartCoroutine (DespawnLater ());
	}

	IEnumerator DespawnLater(){
		yield return new WaitForSeconds (duration);
		PoolUtils.Despawn (transform);
	}
}
