/*
 * An exit popup that is shown by moving it to its parent's origin and hidden by moving it 2000
 * units away on each axis, toggling its ItemAd along with it. Escape reopens it and logs a view on
 * every press.
 */
using Torronor;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Torronor
{
    public class TorronorPopupExit : SingletonGame<TorronorPopupExit>
    {
        public ItemAd itemAd;

        public void Show()
        {
            SingletonGame<TorronorAdManager>.Instance.PutViewExitGame();
            itemAd.gameObject.SetActive(true);
            transform.localPosition = Vector3.zero;
        }

        public void Hide()
        {
            itemAd.gameObject.SetActive(false);
            transform.localPosition = Vector3.one * 2000;
        }

        public void OnClickTry()
        {
            // Does nothing until the ItemAd has an ad to open.
            if (itemAd.gameAd == null) { return; }
            SingletonGame<TorronorAdManager>.Instance.PutClickInExitGame();
            SingletonGame<TorronorAdManager>.Instance.PutClickAd(itemAd.gameAd._id);
            Application.OpenURL(itemAd.gameAd.url);
        }

        public void OnClickExit()
        {
            Application.Quit();
        }

        public void OnClickCancel()
        {
            Hide();
        }

        void Update()
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                Show();
            }
        }
    }
}
