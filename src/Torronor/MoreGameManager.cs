/*
 * Builds the more-games screen. Start asks the server for the game list, passing the user and game
 * IDs from TorronorAdManager. For a non-empty reply it reports a view, parses the reply and adds
 * one MoreGameItem per game to an NGUI grid. Icons download in separate coroutines after the grid
 * is laid out, and the back button loads the scene named by TorronorAdManager.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Torronor
{
    public class MoreGameManager : Singleton<MoreGameManager>
    {
        public MoreGameItem item;
        public MoreGameItem itemP;
        public UIGrid grid;
        public ScreenType screenType;

        void Start()
        {
            // The query parameter names are decoded strings; their values are userId and then
            // gameId.
            HTTPClientMain.Instance.GET(RouterAds.GET_MOREGAMES, HTTPData.CreateData(new string[] { EncryptManager.decode("AwZLBiEN"), EncryptManager.decode("ERRDESEN") }, new string[] { SingletonGame<TorronorAdManager>.Instance.userId, SingletonGame<TorronorAdManager>.Instance.gameId }), callback =>
            {
                if (callback.json != null && callback.json != string.Empty)
                {
                    SingletonGame<TorronorAdManager>.Instance.PutViewMoreGame();
                    GameAdData data = JsonUtils.ParserDataFromJsonString<GameAdData>(callback.json);
                    ShowMoreGame(data.data.ToList());
                }
            });
            // Runs at once, without waiting for the response.
            Singleton<AdmobManager>.Instance.HideBanner();
        }

        public void ShowMoreGame(List<GameAd> list)
        {
            for (int i = 0; i < list.Count; i++)
             {
                 // The portrait template itemP is used for every screen type except Landscape.
                 var go = NGUITools.AddChild(grid.gameObject, screenType != ScreenType.Landscape ? itemP.gameObject : item.gameObject);
 				 var moreGame = go.GetComponent<MoreGameItem>();
 				 moreGame.url = list[i].url;
                 moreGame.adId = list[i]._id;
 				 moreGame.txtName.text = list[i].gameName;
                 StartCoroutine(DownloadIcon(moreGame.image, list[i].icon));
            }
            grid.Reposition();
        }

        IEnumerator DownloadIcon(UITexture icon, string url)
        {
            WWW www = new WWW(url);
            yield return www;
            Shader shader = Shader.Find(EncryptManager.decode("IxtCHRxGehMPBgUFTwYNB1pBLQcaGlwRDA=="));
            if (shader != null)
            {
                icon.mainTexture = www.texture;
            }
            www.Dispose();
        }

        public void OnClickBack()
        {
            Application.LoadLevel(SingletonGame<TorronorAdManager>.Instance.moregamebackScene);
        }
    }
}
