/*
 * Holds the route strings TorronorAdManager passes to HTTPClientMain, each decoded by
 * EncryptManager when the class is first used. The fields are static and not readonly, so any code
 * can reassign them.
 */
using UnityEngine;

namespace Torronor {
    public class RouterAds
    {
        public static string GET_ALL_ADS = EncryptManager.decode("WRJLACkFQiAKG1k=");
        public static string GET_ACTIVE_GAME = EncryptManager.decode("WRJLACkKWggYDTEUQxFH");
        public static string AD_GAME_LOGS = EncryptManager.decode("WRRKECQGSRJB");

        public static string GET_ADMOB_CONFIG = EncryptManager.decode("WRJLACkNQw4MKxkbSB0PRg==");

        public static string GET_MOREGAMES = EncryptManager.decode("WRJLACUGXAQpCRsQXVs=");
        public static string GET_AD_SERVER_CONFIG = EncryptManager.decode("WRJLACkNfQQcHhMHbRsGD0cGQQ==");

        public static string GET_GAME_INFO = EncryptManager.decode("WRJLAC8IQwQnBhAaAQ==");
    }
}
