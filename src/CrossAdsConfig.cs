/*
 * Plain data shapes for the cross-promotion configuration. CrossAdsManager fills a CrossAdsConfig
 * from a downloaded text file and reads its flags, its upgrade and new-game popup text, and the
 * adsList entries that drive both the rotating float ad and the scrollable list.
 */
using JsonFx.Json;

public class CrossAdsConfig
{
    public bool showFloatAds;
    public bool showListAds;
    /// <summary>
    /// CrossAdsManager shows the upgrade popup only when this is above 10.
    /// </summary>
    public int upgradeVersion;
    public string upgradeMessage;
    public string upgradeUrl;
    public bool forceUpgrade;
    /// <summary>
    /// Seconds between float ad changes, passed straight to WaitForSeconds.
    /// </summary>
    public float changeAdsDuration;
    public bool googlePlus;
    public bool admobInRestartGame;
    public bool gameAdInter;
    public string gameAdInterUrl;
    public string gameAdInterDescription;
    public string admobBanner;
    public string admobInter;
    public int hackedCoin;
    public string hackedUrl;
    public AdsItem[] adsList;
    public string upgradeTitle;
    public string hackedTitle;
    public string hackedMessage;
}

public class AdsItem
{
    /// <summary>
    /// These fields start as empty strings rather than null.
    /// </summary>
    public string adsTitle = string.Empty;
    public string adsDescription = string.Empty;
    public string floatAdsImageUrl = string.Empty;
    public string adsIconUrl = string.Empty;
    public string adsUrl = string.Empty;
}
