/*
 * Component that shows rotating cross-promotion ads from TorronorAdManager.gameList on an NGUI
 * UITexture. When enabled, it restores the rotation position saved in PlayerPrefs for this idAd,
 * shows one ad and starts a repeating reload. Each display reports a view, and each click reports
 * the ad and opens its url. Images download on demand and are cached on the GameAd, small or big
 * depending on displayType, while the other size is fetched in the background.
 */
using UnityEngine;
using System.Collections;

namespace Torronor
{
    public class ItemAd : MonoBehaviour
    {
        public DisplayTypeAd displayType;
        public int idAd;
        public GameAd gameAd { get; set; }
        UITexture texture;
        WWW www;

        /// <summary>
        /// Position of the next ad in gameList, also stored in PlayerPrefs under a key ending in
        /// idAd, so each ad slot rotates on its own.
        /// </summary>
        int indexAd;
        /// <summary>
        /// Returns the ad at indexAd and then advances it, saving the new value before wrapping.
        /// With 3 ads and indexAd 2, it returns ad 2, saves 3 and resets to 0; Init later maps the
        /// saved 3 back to 0. A null gameList gives null.
        /// </summary>
        public GameAd GetAdDisplay()
        {
            if (SingletonGame<TorronorAdManager>.Instance.gameList == null)
            {
                return null;
            }
            var displayAd = SingletonGame<TorronorAdManager>.Instance.gameList[indexAd];
            indexAd++;
            PlayerPrefs.SetInt(EncryptManager.decode("HxtKERAoSg==") + idAd, indexAd);
            if (indexAd >= SingletonGame<TorronorAdManager>.Instance.gameList.Count)
            {
                indexAd = 0;
            }
            return displayAd;
        }

        void OnEnable()
        {
            // Needs a non-empty list, because GetAdDisplay indexes it without checking the count.
            if (SingletonGame<TorronorAdManager>.Instance.gameList != null && SingletonGame<TorronorAdManager>.Instance.gameList.Count > 0)
            {
                Init();
            }
        }

        void Init()
        {
            // Stops coroutines still running on this component, so a repeated Init does not start
            // a second reload loop.
            StopAllCoroutines();
            indexAd = PlayerPrefs.GetInt(EncryptManager.decode("HxtKERAoSg==") + idAd, 0);
            // The saved index can be past the end of a list that has since shrunk, so it falls
            // back to the first ad.
            if (indexAd >= SingletonGame<TorronorAdManager>.Instance.gameList.Count)
            {
                indexAd = 0;
            }
            LoadAd();
            ReloadAd();
        }

        void OnClick()
        {
            if (gameAd != null)
            {
                SingletonGame<TorronorAdManager>.Instance.PutClickAd(gameAd._id);
                Application.OpenURL(gameAd.url);
            }
        }

        public void LoadAd()
        {
            gameAd = GetAdDisplay();
            if (gameAd == null)
            {
                return;
            }
            SingletonGame<TorronorAdManager>.Instance.PutViewAd(gameAd._id);
            SetTexture(gameAd);
        }

        public void ReloadAd()
        {
            StartCoroutine(EncryptManager.decode("JBBCGwkN"));
        }

        /// <summary>
        /// Endless loop that waits adConfig.timeChange seconds, or 12 while adConfig is null, and
        /// then shows the next ad. It ends only when the coroutines are stopped or the object is
        /// deactivated.
        /// </summary>
        IEnumerator Reload()
        {
            while (true)
            {
                yield return new WaitForSeconds(SingletonGame<TorronorAdManager>.Instance.adConfig != null ? SingletonGame<TorronorAdManager>.Instance.adConfig.timeChange : 12);
                LoadAd();
            }
        }

        /// <summary>
        /// Uses the cached texture when there is one; otherwise it downloads the needed size to
        /// show and the other size only to cache. A Small slot with no small URL, or a Big slot
        /// with no big URL, keeps the current image.
        /// </summary>
        public void SetTexture(GameAd gameAd)
        {
            if (texture == null)
            {
                texture = GetComponent<UITexture>();
            }

            if (displayType == DisplayTypeAd.Small && gameAd.smallImageUrl != string.Empty && gameAd.smallImageUrl != null)
            {
                if (gameAd.textureAdSmall != null)
                {
                    Shader shader = Shader.Find(EncryptManager.decode("IxtCHRxGehMPBgUFTwYNB1pBLQcaGlwRDA=="));
                    if (shader != null)
                    {
                        texture.mainTexture = gameAd.textureAdSmall;
                    }
                }
                else
                {
                    StartCoroutine(GetTextureSmall2D(gameAd: gameAd));
                    if (gameAd.bigImageUrl != string.Empty && gameAd.bigImageUrl != null)
                    {
                        StartCoroutine(GetTextureFull2D(gameAd: gameAd, IsShow: false));
                    }
                }
            }
            else if (displayType == DisplayTypeAd.Big)
            {
                if (gameAd.bigImageUrl != string.Empty && gameAd.bigImageUrl != null)
                {
                    if (gameAd.textureAdFull != null)
                    {
                        Shader shader = Shader.Find(EncryptManager.decode("IxtCHRxGehMPBgUFTwYNB1pBLQcaGlwRDA=="));
                        if (shader != null)
                        {
                            texture.mainTexture = gameAd.textureAdFull;
                        }
                    }
                    else
                    {
                        if (gameAd.smallImageUrl != string.Empty && gameAd.smallImageUrl != null)
                        {
                            StartCoroutine(GetTextureSmall2D(gameAd: gameAd, IsShow: false));
                        }
                        StartCoroutine(GetTextureFull2D(gameAd: gameAd));
                    }
                }
            }
        }

        /// <summary>
        /// On a failed download, the Resources fallback texture is cached and, when IsShow is set,
        /// also shown, so a broken small URL is not tried again.
        /// </summary>
        IEnumerator GetTextureSmall2D(GameAd gameAd, bool IsShow = true)
        {
            WWW www = new WWW(gameAd.smallImageUrl);
            yield return www;
            Shader shader = Shader.Find(EncryptManager.decode("IxtCHRxGehMPBgUFTwYNB1pBLQcaGlwRDA=="));
            if (shader != null)
            {
                if (IsShow)
                {
                    if (www.error != null)
                    {
                        texture.mainTexture = Resources.Load(EncryptManager.decode("GBBZKw8IQwQ="), typeof(Texture2D)) as Texture2D;
                    }
                    else
                    {
                        texture.mainTexture = www.texture;
                    }
                }
                if (www.error != null)
                {
                    gameAd.textureAdSmall = Resources.Load(EncryptManager.decode("GBBZKw8IQwQ="), typeof(Texture2D)) as Texture2D;
                }
                else
                {
                    gameAd.textureAdSmall = www.texture;
                }
            }
            www.Dispose();
        }

        /// <summary>
        /// Unlike the small image, a failed big download shows and caches nothing. textureAdFull
        /// stays null, so the next display of this ad downloads it again.
        /// </summary>
        IEnumerator GetTextureFull2D(GameAd gameAd, bool IsShow = true)
        {
            WWW www = new WWW(gameAd.bigImageUrl);
            yield return www;
            Shader shader = Shader.Find(EncryptManager.decode("IxtCHRxGehMPBgUFTwYNB1pBLQcaGlwRDA=="));
            if (shader != null)
            {
                if (IsShow)
                {
                    if (www.error == null)
                    {
                        texture.mainTexture = www.texture;
                    }
                }

                if (www.error == null)
                {
                    gameAd.textureAdFull = www.texture;
                }
            }
            www.Dispose();
        }
    }
}
