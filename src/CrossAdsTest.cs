/*
 * On start, requests a CrossAdsManager through BPUtils.FindOrLoadResource by that name; Update
 * does nothing.
 */
using UnityEngine;

public class CrossAdsTest : MonoBehaviour 
{
	void Start () 
	{
		BPUtils.FindOrLoadResource<CrossAdsManager>("CrossAdsManager");			
	}
	
	void Update () 
	{
	
	}
}
