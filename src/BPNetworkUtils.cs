using System;
using System.Collections;
using UnityEngine;

public static class BPNetworkUtils {

	/// <summary>
	/// Downloads an image into the texture and hands it on; a failed download does nothing.
	/// </summary>
	public static IEnumerator DownloadImage(UITexture texture, string url, Action<Texture2D> onDone) {
		WWW www = new WWW (url);
		yield return www;
		if (string.IsNullOrEmpty (www.error)) {
			Texture2D tex = www.texture;
			texture.mainTexture = tex;
			onDone (tex);
		}
		www.Dispose ();
	}

	/// <summary>
	/// Downloads JSON text and hands on the parsed object, or the error.
	/// </summary>
	public static IEnumerator DownloadTxt<T>(string url, Action<T> onDone, Action<string> onError) {
		WWW www = new WWW (url);
		yield return www;
		if (!string.IsNullOrEmpty (www.error)) {
			onError (www.error);
		} else {
			onDone (JsonUtils.ParserDataFromJsonString<T> (www.text));
		}
		www.Dispose ();
	}
}
