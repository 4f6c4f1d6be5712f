/*
 * Talks to an ad server and logs player events for one game and user. Start optionally loads ads,
 * then fetches game info and logs a daily-active event. GetAds chains two requests: the
 * active-game config, then, only if that config parses, the ad list, which is cached in gameList
 * and pushed to every ItemAd in the scene. The Put methods each send one log request to the logs
 * route with key and value arrays matched by index, and ignore the reply.
 */
using Torronor;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Torronor
{
    public class TorronorAdManager : SingletonGame<TorronorAdManager>
    {
        /// <summary>
        /// Null until the ad list request succeeds; GetAds treats a non-null value as already
        /// loaded and never fetches again.
        /// </summary>
        public List<GameAd> gameList { get; set; }
        public AdConfig adConfig { get; set; }
        /// <summary>
        /// Set by GetGameInfo; stays null if the reply is empty or fails to parse.
        /// </summary>
        public GameAd gameInfo { get; set; }
        public string userId;
        public string gameId;
        public string moregamebackScene;
        public bool autoLoadAd;

        void Start()
        {
            if (autoLoadAd)
            {
                LoadAd();
            }
            // These two calls run whether or not autoLoadAd is set.
            GetGameInfo();
            PutActivePlayGame();
        }

        public void GetGameInfo()
        {
            // Reads gameId through Instance, which is this object when it is the only manager in
            // the scene.
            HTTPClientMain.Instance.GET(RouterAds.GET_GAME_INFO, HTTPData.CreateData(
                new string[] { EncryptManager.decode("ERRDESEN") },
                new string[] { SingletonGame<TorronorAdManager>.Instance.gameId }),
                (callback) =>
                {
                    if (callback.json != null && callback.json != string.Empty)
                    {
                        // A parse failure is logged and leaves gameInfo as it was.
                        try
                        {
                            gameInfo = JsonUtils.ParserDataFromJsonString<GameInfoData>(callback.json).data;
                        }
                        catch (System.Exception e)
                        {
                            Debug.LogError(EncryptManager.decode("LTNvPSQ0DkxOLxMBDjw8PX4lDxwXVWgVAQVLBQ=="));
                        }
                    }
                });
        }

        public void ShowGooglePlus()
        {
            if (gameInfo != null && gameInfo.gPlus != null && gameInfo.gPlus != string.Empty)
            {
            }
        }

        /// <summary>
        /// Both overloads go straight to GetAds; a null callback is allowed.
        /// </summary>
        public void LoadAd(System.Action callback)
        {
            GetAds(callback);
        }
        public void LoadAd()
        {
            GetAds(null);
        }

        public void GetAds(System.Action getCallback)
        {
            // With the list cached, the callback runs at once, before GetAds returns, and no
            // request is made.
            if (gameList != null)
            {
                if (getCallback != null)
                {
                    getCallback();
                }
                return;
            }

            // The first request sends userId and gameId under two keys; the ad list request below
            // reuses the same pair.
            HTTPClientMain.Instance.GET(RouterAds.GET_ACTIVE_GAME, HTTPData.CreateData(
                new string[] { EncryptManager.decode("AwZLBiEN"), EncryptManager.decode("ERRDESEN") },
                new string[] { userId, gameId }),
                (active) =>
                {
                    try
                    {
                        // Null, empty, or one specific decoded reply all mean no config, and the
                        // chain stops here without a second request.
                        if (active.json != null && active.json != string.Empty && active.json != EncryptManager.decode("GABCGA=="))
                        {
                            adConfig = JsonUtils.ParserDataFromJsonString<AdConfigData>(active.json).data;
                            // The ad list is requested only when the config parsed to a non-null
                            // object.
                            if (adConfig != null)
                            {
                                HTTPClientMain.Instance.GET(RouterAds.GET_ALL_ADS, HTTPData.CreateData(
                                    new string[] { EncryptManager.decode("AwZLBiEN"), EncryptManager.decode("ERRDESEN") },
                                    new string[] { userId, gameId }),
                                    (callback) =>
                                    {
                                        // On an empty reply gameList stays null, so the next
                                        // GetAds call starts the whole chain again.
                                        if (callback.json != null && callback.json != string.Empty)
                                        {
                                            Debug.Log(callback.json);
                                            gameList = JsonUtils.ParserDataFromJsonString<GameAdData>(callback.json).data.ToList();
                                            // FindObjectsOfType returns only active objects, so an
                                            // ItemAd enabled later is not refreshed here; each
                                            // found item gets LoadAd and then ReloadAd.
                                            ItemAd[] items = FindObjectsOfType<ItemAd>();
                                            if (items.Length > 0)
                                            {
                                                for (int i = 0; i < items.Length; i++)
                                                {
                                                    items[i].LoadAd();
                                                    items[i].ReloadAd();
                                                }
                                            }
                                            // Of the failures, only an unreadable config calls the
                                            // callback; on the others callers waiting on it may
                                            // never continue.
                                            if (getCallback != null)
                                            {
                                                // Runs only after every found ItemAd has been
                                                // refreshed, so the caller can rely on gameList
                                                // being set.
                                                getCallback();
                                            }
                                        }
                                    });
                            }
                        }
                    }
                    catch (System.Exception e)
                    {
                        // The catch spans the config parse done inside this callback.
                        Debug.LogError(EncryptManager.decode("LTNvPSQ0DkxOLxMBDjw8PX4lDxwXVWgVAQVLBQ=="));
                        if (getCallback != null)
                        {
                            getCallback();
                        }
                    }
                });
        }

        /// <summary>
        /// The value array lines up with the keys by position: GAME_AD_LOG, the ad id, VIEW_LOG and
        /// userId; PutClickAd differs only in sending CLICK_LOG.
        /// </summary>
        public void PutViewAd(string adId)
        {
            HTTPClientMain.Instance.GET(RouterAds.AD_GAME_LOGS, HTTPData.CreateData(
                new string[] { EncryptManager.decode("GRdEEQsdehgeDQ=="),
                    EncryptManager.decode("EhBaFQEF"),
                    EncryptManager.decode("AgxeEQ=="),
                    EncryptManager.decode("AwZLBiEN") },
                new string[] { LogType.GAME_AD_LOG, adId, LogType.VIEW_LOG, userId }),
                (callback) => { });
        }

        public void PutClickAd(string adId)
        {
            HTTPClientMain.Instance.GET(RouterAds.AD_GAME_LOGS, HTTPData.CreateData(
                new string[] { EncryptManager.decode("GRdEEQsdehgeDQ=="),
                    EncryptManager.decode("EhBaFQEF"),
                    EncryptManager.decode("AgxeEQ=="),
                    EncryptManager.decode("AwZLBiEN") },
                new string[] { LogType.GAME_AD_LOG, adId, LogType.CLICK_LOG, userId }),
                (callback) => { });
        }

        /// <summary>
        /// Same as LoadAd, so once gameList is set it sends nothing.
        /// </summary>
        public void PingServer()
        {
            LoadAd();
        }

        /// <summary>
        /// Uses the same four keys as PutViewAd, with gameId in the slot that holds the ad id
        /// there.
        /// </summary>
        public void PutActivePlayGame()
        {
            HTTPClientMain.Instance.GET(RouterAds.AD_GAME_LOGS, HTTPData.CreateData(
                new string[] { EncryptManager.decode("GRdEEQsdehgeDQ=="),
                    EncryptManager.decode("EhBaFQEF"),
                    EncryptManager.decode("AgxeEQ=="),
                    EncryptManager.decode("AwZLBiEN") },
                new string[] { LogType.ACTIVE_IN_DAY_LOG, gameId, LogType.VIEW_LOG, userId }),
                (callback) => { });
        }

        /// <summary>
        /// PutViewExitGame, PutClickInExitGame and PutViewMoreGame send three pairs, leaving out
        /// the id pair the four-key calls have.
        /// </summary>
        public void PutViewExitGame()
        {
            HTTPClientMain.Instance.GET(RouterAds.AD_GAME_LOGS, HTTPData.CreateData(
                new string[] { EncryptManager.decode("GRdEEQsdehgeDQ=="),
                    EncryptManager.decode("AgxeEQ=="),
                    EncryptManager.decode("AwZLBiEN") },
                new string[] { LogType.EXIT_GAME_LOG, LogType.VIEW_LOG, userId }),
                (callback) => { });
        }

        public void PutClickInExitGame()
        {
            HTTPClientMain.Instance.GET(RouterAds.AD_GAME_LOGS, HTTPData.CreateData(
                new string[] { EncryptManager.decode("GRdEEQsdehgeDQ=="),
                    EncryptManager.decode("AgxeEQ=="),
                    EncryptManager.decode("AwZLBiEN") },
                new string[] { LogType.EXIT_GAME_CLICK_LOG, LogType.CLICK_LOG, userId }),
                (callback) => { });
        }

        public void PutViewMoreGame()
        {
            HTTPClientMain.Instance.GET(RouterAds.AD_GAME_LOGS, HTTPData.CreateData(
                new string[] { EncryptManager.decode("GRdEEQsdehgeDQ=="),
                    EncryptManager.decode("AgxeEQ=="),
                    EncryptManager.decode("AwZLBiEN") },
                new string[] { LogType.MOREGAME_LOG, LogType.VIEW_LOG, userId }),
                (callback) => { });
        }

        /// <summary>
        /// Four pairs like PutClickAd, with CLICK_AD_IN_MOREGAME as the first value.
        /// </summary>
        public void PutClickInMoreGame(string adId)
        {
            HTTPClientMain.Instance.GET(RouterAds.AD_GAME_LOGS, HTTPData.CreateData(
                new string[] { EncryptManager.decode("GRdEEQsdehgeDQ=="),
                    EncryptManager.decode("EhBaFQEF"),
                    EncryptManager.decode("AgxeEQ=="),
                    EncryptManager.decode("AwZLBiEN") },
                new string[] { LogType.CLICK_AD_IN_MOREGAME, adId, LogType.CLICK_LOG, userId }),
                (callback) => { });
        }

        public void GetLeaderBoard()
        {
        }

        public void PutScore(int score)
        {
        }
    }
}
