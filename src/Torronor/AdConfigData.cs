using UnityEngine;

namespace Torronor
{
    public class AdConfigData
    {
        public bool status;
        public AdConfig data;
    }

    public class AdConfig
    {
        /// <summary>
        /// Thoi gian load lai quang cao
        /// </summary>
        public int timeChange;
    }
}
