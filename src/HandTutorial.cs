using UnityEngine;
using Torronor;

/// <summary>
/// The hand pointing the first tower placement on level 1.
/// </summary>
public class HandTutorial : SingletonGame<HandTutorial> {
	public GameObject hand;

	public void Show(){
		if (hand != null) {
			hand.SetActive (true);
		}
	}

	public void Hide(){
		if (hand != null) {
			hand.SetActive (false);
		}
	}

	public void Kill(){
		Destroy (gameObject);
	}
}
