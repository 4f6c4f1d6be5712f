/*
 * Plain data classes that JsonFx fills from server JSON. Each wrapper pairs a status flag with its
 * payload, which is a GameAd array, a single GameAd or an AdmobConfig.
 */
using UnityEngine;

namespace Torronor
{
    public class GameAdData
    {
        public bool status;
        public GameAd[] data;
    }

    /// <summary>
    /// Thong tin quang cao
    /// </summary>
    public class GameInfoData
    {
        public bool status;
        public GameAd data;
    }

    /// <summary>
    /// Thong tin cau hinh admob
    /// </summary>
    public class AdmobConfigData
    {
        public bool status;
        public AdmobConfig data;
    }

    /// <summary>
    /// Serializable so that Unity can show and store it in the inspector.
    /// </summary>
    [System.Serializable]
    public class AdmobConfig
    {
        /// <summary>
        /// Hien banner ad
        /// </summary>
        public bool bannerShow;
        /// <summary>
        /// Hien interstial ad
        /// </summary>
        public bool interShow;
        public int showType;
        public int interNumberShow;
        public int interTimeShow;
    }

    public class GameAd
    {
        public string _id;
        public string gameName;
        public string smallImageUrl;
        public string bigImageUrl;
        public string icon;
        public string url;
        public string gPlus;
        public bool adStatus;
        public bool isMoregame;
        public bool status;

        /// <summary>
        /// These are not filled from JSON. ItemAd caches downloaded images here, so a later display
        /// of the same GameAd skips the download.
        /// </summary>
        public Texture2D textureAdSmall;
        public Texture2D textureAdFull;
    }
}
