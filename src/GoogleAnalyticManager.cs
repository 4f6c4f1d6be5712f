/*
 * Singleton wrapper around a GoogleAnalyticsV3 tracker. Instance finds a manager in the scene or
 * instantiates the GAv3 resource prefab; Start opens a session and OnDestroy disposes the tracker.
 * ReportEvent logs with an empty label and value 0. ReportCompainEvent reads Android campaign data
 * through JNI and reports its utm_campaign.
 */
using UnityEngine;

public class GoogleAnalyticManager : MonoBehaviour 
{
	public ScreenTrack screen;
	public GoogleAnalyticsV3 googleAnalytic;

	private static GoogleAnalyticManager instance;

	public static GoogleAnalyticManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType(typeof(GoogleAnalyticManager)) as GoogleAnalyticManager;					
			}

			// The prefab is instantiated only if the scene has no manager; it is active and kept
			// across scene loads.
			if (instance == null)
			{
				instance = LoadPrefab<GoogleAnalyticManager>("GAv3", true, true);
			}

			return instance;
		}
	}

	public void Init()
	{
		
	}

	public void ReportEvent(EventCategory eventType, string message)
	{		
		googleAnalytic.LogEvent(eventType.ToString(), message, string.Empty, 0);
	}

	public void ReportEvent(string eventType, string message)
	{		
		googleAnalytic.LogEvent(eventType, message, string.Empty, 0);
	}

	public void ReportCompainEvent()
	{
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaClass installReferrer = new AndroidJavaClass("com.analytic.support.InstallReferrerAttracker");
		string campaignData = installReferrer.CallStatic<string>("getCampainData", currentActivity);
		// For "utm_source=a&utm_campaign=b", the string is split on '&' then '=', and event "b" is
		// reported with the whole string as its message.
		if(!campaignData.Contains("NoCampaignFound"))
		{
			string[] list = campaignData.Split('&');
			foreach(string item in list)
			{
				string[] param = item.Split('=');
				if(param[0] == "utm_campaign")
				{
					ReportEvent(param[1], campaignData);
					break;
				}
			}
		}
		// Releases the JNI references once the call is done.
		installReferrer.Dispose();
		currentActivity.Dispose();
		unityPlayer.Dispose();
	}

	public void ReportAdsCampain()
	{

	}

	static T LoadPrefab<T>(string path, bool setActive, bool dontDestroyOnLoad) where T : MonoBehaviour
	{
		var obj = Instantiate(Resources.Load(path)) as GameObject;
		// The object is named after the last path segment. For example, "Ads/GAv3" gives "GAv3",
		// and empty entries drop a trailing slash.
		string[] arrName = path.Split(new char[] { '/' }, System.StringSplitOptions.RemoveEmptyEntries);
		obj.name = arrName[arrName.Length - 1];

		if (dontDestroyOnLoad) 
		{
			DontDestroyOnLoad(obj);
		}
		var comp = obj.GetComponent<T>();
		obj.SetActive(setActive);
		return comp;
	}

	void Start () 
	{
		googleAnalytic.StartSession();	
	}

	public void OnDestroy()
	{
		googleAnalytic.Dispose();
	}
}
