/*
 * One entry in the more-games list: a click reports adId to TorronorAdManager and then opens url.
 */
using UnityEngine;

namespace Torronor
{
    public class MoreGameItem : MonoBehaviour
    {
        public UILabel txtName;
        public UITexture image;
        public string url;
        public string adId;

        void OnClick()
        {
            SingletonGame<TorronorAdManager>.Instance.PutClickInMoreGame(adId);
            Application.OpenURL(url);
        }
    }
}
