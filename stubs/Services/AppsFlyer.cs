// Stand-in for the AppsFlyer attribution SDK: prints each call.
using UnityEngine;

public class AppsFlyer
{
	public static void setAppsFlyerKey(string key) { Engine.Print("attribution key: " + key); }
	public static void setAppID(string appId) { Engine.Print("attribution app id: " + appId); }
	public static void setCollectIMEI(bool collect) { Engine.Print("attribution collect IMEI: " + collect); }
	public static void setCollectAndroidID(bool collect) { Engine.Print("attribution collect Android ID: " + collect); }
	/// <summary>
	/// Unlike the SDK, no launch is reported to AppsFlyer.
	/// </summary>
	public static void trackAppLaunch() { Engine.Print("attribution app launch"); }
}
