/*
 * Downloads the cross-promotion config, then shows at most one startup popup, rotates a floating
 * ad image, and can fill a grid with one CrossAdsItem per entry. LoadCrossAds stores the parsed
 * config in crossAdsConfig, sizes cachedTextures to adsList, and publishes the config to
 * GameContext. SequenceShowFloatAds and the SequenceChangeAds coroutine share adsIndex,
 * cachedTextures and adsItem, which keeps the shown image and its click target in step.
 * LoadCrossAds's callback must run before SequenceShowFloatAds or ShowCrossAdsList.
 */
using UnityEngine;
using System.Collections;

public class CrossAdsManager : MonoBehaviour 
{	
	public static string configHost = "https://ads-config.example";

	public UIGrid crossAdsGrid;
	public CrossAdsItem crossAdsItemPrefab;
	public UITexture adsIcon;
	public GameObject adsScroolView;

	private Texture2D[] cachedTextures;
	private string adsUrl;
	private int adsIndex;
	private CrossAdsConfig crossAdsConfig;
	private AdsItem adsItem;

	void Start()
	{
		// Start shows the float icon only, not the list.
		LoadCrossAds(configHost + "/CrossAdsConfigAndroid_td.txt", true, false);
	}

	public void LoadCrossAds(string configFileUrl, bool showFloatAdsIcon, bool showAdsList)
	{		
		LoadConfig(configFileUrl, (CrossAdsConfig result) =>
		{
			crossAdsConfig = result;
			// This array is reallocated on each callback, so textures cached by earlier calls are
			// dropped.
			this.cachedTextures = new Texture2D[crossAdsConfig.adsList.Length];
			adsScroolView.SetActive(false);

			GameContext.Instance.crossAdConfig = result;
			// The upgrade branch takes priority: above 10, the new-game popup is skipped even if
			// gameAdInter is set.
			if (result.upgradeVersion > 10)
			{
				if (!GameContext.Instance.HasShowUpgradeVersion)
				{
					GameContext.Instance.HasShowUpgradeVersion = true;

					PopupConfirm.Instance.ChangePivotText(UIWidget.Pivot.Left);
					ShowPopup(result, result.upgradeTitle, result.upgradeMessage);
				}
			} 
			else if (result.gameAdInter && !GameContext.Instance.HasShowGameAdInter
				&& PlayerPrefs.GetInt("download_new_game") == 0)
			{
				// The PlayerPrefs key is set to 1 only when the player accepts. After that, the
				// popup is skipped on later launches as well.
				GameContext.Instance.HasShowGameAdInter = true;
				PopupConfirm.Instance.ChangePivotText(UIWidget.Pivot.Center);
				PopupConfirm.Instance.Show("New Game", result.gameAdInterDescription, () => 
				{
					PlayerPrefs.SetInt("download_new_game", 1);
					if (!string.IsNullOrEmpty(result.gameAdInterUrl))
					{
						Application.OpenURL(result.gameAdInterUrl);
					}
				}); 
			}

			if (showFloatAdsIcon)
			{
				SequenceShowFloatAds();

				// A single entry is already shown by the call above. The coroutine is started by
				// name, so StopCoroutine with the same string can halt it.
				if (result.adsList.Length > 1)
				{
					StartCoroutine("SequenceChangeAds", result.changeAdsDuration);
				}
			}			

			if (showAdsList)
			{
				adsScroolView.SetActive(true);
				ShowCrossAdsList();
			}
		});
	}

	void ShowPopup(CrossAdsConfig result, string title, string message)
	{		
		// Confirm opens upgradeUrl if it is set; the second callback does nothing.
		PopupConfirm.Instance.Show(title, message, 
		                           () => {
			if (!string.IsNullOrEmpty(result.upgradeUrl))
			{
				Application.OpenURL(result.upgradeUrl);
			}
		}, () => { 
		});
	}

	IEnumerator SequenceChangeAds(float second)
	{
		// Never ends on its own. For example, a changeAdsDuration of 5 advances the float ad every
		// 5 seconds.
		while(true)
		{
			yield return new WaitForSeconds(second);
			SequenceShowFloatAds();
		}
	}

	public void LoadConfig(string configFileUrl, System.Action<CrossAdsConfig> onAdsLoaded)
	{		
		// Only a call made while no config is stored downloads; afterwards the stored config is
		// returned at once. A failed download is only logged, so onAdsLoaded is never called.
		if (crossAdsConfig == null)
		{
			StartCoroutine(BPNetworkUtils.DownloadTxt<CrossAdsConfig>(configFileUrl, (result) => {
				if (onAdsLoaded != null)
				{
					onAdsLoaded(result);
				}
			}, (error) => {
				BPDebug.LogMessage(error);
			}));
		} 
		else
		{
			if (onAdsLoaded != null)
			{
				onAdsLoaded(crossAdsConfig);
			}			
		}
	}

	public void SequenceShowFloatAds()
	{
		if (crossAdsConfig != null && crossAdsConfig.adsList.Length > 0)
		{
			// adsItem is captured before adsIndex advances, so the click handler and adsUrl refer
			// to the ad being shown.
			this.adsItem = crossAdsConfig.adsList[adsIndex];

			// On an entry's first visit, the index advances only in the download callback. With 3
			// entries, adsIndex goes 0, 1, 2, then wraps to 0.
			if (cachedTextures[adsIndex] == null)
			{
				StartCoroutine(BPNetworkUtils.DownloadImage(adsIcon, adsItem.floatAdsImageUrl, (tex) => {
					cachedTextures[adsIndex] = tex;
					adsIndex++;
					if (adsIndex >= crossAdsConfig.adsList.Length) 
					{
						adsIndex = 0;
					}				
				}));
			} 
			else
			{
				this.adsIcon.mainTexture = cachedTextures[adsIndex];
				adsIndex++;
				if (adsIndex >= crossAdsConfig.adsList.Length) 
				{
					adsIndex = 0;
				}	
			}

			adsUrl = adsItem.adsUrl;
		}
	}

	public void ShowCrossAdsList()
	{
		// Each row is named by its index and parented under the grid. repositionNow asks the grid
		// to lay the new children out.
		for(int i=0; i < crossAdsConfig.adsList.Length; i++)
		{
			AdsItem adsItem = crossAdsConfig.adsList[i];
			var obj = Instantiate(crossAdsItemPrefab, Vector3.zero, Quaternion.identity) as CrossAdsItem;
			obj.gameObject.name = i.ToString();
			obj.transform.parent = crossAdsGrid.transform;		
			obj.SetAdapter(adsItem, OnClickAdsItem, i);
			// Setting transform.parent keeps world scale, so local scale is reset afterwards.
			obj.transform.localScale = Vector3.one;
		}
		
		crossAdsGrid.repositionNow = true;				
	}

	public void OnClickAdsItem(int index)
	{
		Application.OpenURL(crossAdsConfig.adsList[index].adsUrl);
	}

	public void OnClickFloatAds()
	{
		// adsItem is the entry last chosen by SequenceShowFloatAds.
		GoogleAnalyticManager.Instance.ReportEvent(EventCategory.ClickCrossAds, adsItem.adsTitle);
		Application.OpenURL(adsItem.adsUrl);
	}
}
