/*
 * Singleton startup component. Its Start runs up to three independent setups, each switched on by
 * its own inspector flag: BigFoxMain initialization, OneSignal initialization with the
 * notification handler below, and AppsFlyer configuration that ends in a launch track.
 * InviteFriend and PostFeed pass their arguments unchanged to BigFoxFB.Instance.
 */
using System.Collections.Generic;
using BigFox;
using UnityEngine;

namespace Torronor
{
    public class FBManager : SingletonGame<FBManager>
    {
        public bool InitFacebook;
        public bool InitGCM;
        public bool InitAdFlyer;

        [Header("GCM Settings")]
        public string googleProject;
        public string oneSignalId;

        [Header("AdFlyer Settings")]
        public string adFlyerKey;

        private void Start()
        {
            if (InitFacebook)
            {
                BigFoxMain.Instance.Init();
            }

            if (InitGCM)
            {
                OneSignal.Init(oneSignalId, googleProject, HandleNotification);
            }

            if (InitAdFlyer)
            {
                AppsFlyer.setAppsFlyerKey(adFlyerKey);
                AppsFlyer.setAppID(Constants.PACKAGE_NAME);
                AppsFlyer.setCollectIMEI(false);
                AppsFlyer.setCollectAndroidID(false);
                // The launch is tracked last, after the key, the app ID from
                // Constants.PACKAGE_NAME and both collection switches are set.
                AppsFlyer.trackAppLaunch();
            }
        }

        public void InviteFriend()
        {
            BigFoxFB.Instance.InviteFB();
        }

        public void PostFeed(string message, string name, string description, string link, string picture)
        {
            BigFoxFB.Instance.PostFeed(message, name, description, link, picture);
        }

        /// <summary>
        /// Given to OneSignal.Init in Start, it runs for every notification and ignores message,
        /// additionalData and isActive. It passes 1000 to GameSharedPref.SetCoin and shows a popup
        /// whose text places that 1000 between two decoded strings; closing the popup does nothing.
        /// </summary>
        static void HandleNotification(string message, Dictionary<string, object> additionalData, bool isActive)
        {
            GameSharedPref.SetCoin(1000);
            PopupConfirm.Instance.Show(EncryptManager.decode("JBBZFRoNXQ=="), EncryptManager.decode("LxpbVBoMTQQHHhMRDg==") + 1000 + EncryptManager.decode("VhZBHQYa"), () => { });
        }
    }
}
