/*
 * Shows a loading screen: a coroutine animates the label text while an Invoke, 2.5 seconds later,
 * calls a method named by a decoded string, and StartGame loads the next scene.
 */
using UnityEngine;
using System.Collections;

public class LoadingManager : MonoBehaviour {
	public UILabel txtLoading;
	int index =0;

	void Start () {
		StartCoroutine (EncryptManager.decode ("OhpPEAEHSTIaCQQB"));
		Invoke (EncryptManager.decode ("JQFPBhwuTwwL"), 2.5f);
	}
	
	void StartGame()
	{
		Application.LoadLevel (EncryptManager.decode ("IRpcGAw6TQQADQ=="));	
	}

	IEnumerator LoadingStart()
	{
		// Every 0.2 seconds the label steps through four decoded texts and wraps from index 3 back
		// to 0, a full cycle taking 0.8 seconds.
		for(;;)
		{
			yield return new WaitForSeconds(0.2f);

			if(index == 0)
			{
				txtLoading.text = EncryptManager.decode ("OhpPEAEHSQ==");
			}else if (index == 1)
			{
				txtLoading.text = EncryptManager.decode ("OhpPEAEHSU8=");		 
			}else if (index == 2)
			{
				txtLoading.text = EncryptManager.decode ("OhpPEAEHSU9A");		 
			}else if (index == 3)
			{
				txtLoading.text = EncryptManager.decode ("OhpPEAEHSU9ARg==");		 
			}

	  
			index++;
	  
			if(index >= 4)
			{
				index = 0;
			}
		}
	}
}
