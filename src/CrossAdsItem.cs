/*
 * One row of the cross-ads list. SetAdapter copies an AdsItem's title and description into the
 * labels, loads the icon, and keeps the row's index so that a button click reports it back to the
 * delegate CrossAdsManager supplies.
 */
using UnityEngine;

public class CrossAdsItem : MonoBehaviour 
{
	public UITexture icon;
	public UILabel title;
	public UILabel description;

	private Texture2D cachedTexture;
	private OnItemClick onClickDel;
	private int index;
	
	public void SetAdapter(AdsItem adsItem, OnItemClick onClickDel, int index)
	{
		this.onClickDel = onClickDel;
		this.title.text = adsItem.adsTitle;
		this.description.text = adsItem.adsDescription;
		this.index = index;

		// The first call starts a download and stores the texture only when the callback fires;
		// later calls reuse it.
		if (cachedTexture == null)
		{
			StartCoroutine(BPNetworkUtils.DownloadImage(icon, adsItem.adsIconUrl, (tex) => {
				cachedTexture = tex;
			}));
		}
		else
		{
			this.icon.mainTexture = cachedTexture;
		}		
	}

	public void OnButtonClick()
	{
		// Clicks that arrive before SetAdapter are ignored.
		if (onClickDel != null)
		{
			onClickDel(this.index);
		}
	}
}
