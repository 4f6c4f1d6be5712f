/*
 * Static names for log event types, each produced by EncryptManager.decode when the class is first
 * used. They are plain static string fields, so other code can reassign them.
 */
namespace Torronor
{
    public class LogType
    {
        public static string MOREGAME_LOG = EncryptManager.decode("GxpcEQ8IQwQ=");
        public static string GAME_AD_LOG = EncryptManager.decode("ERRDESkN");
        public static string ACTIVE_IN_DAY_LOG = EncryptManager.decode("FxZaHR4MZw8qCQ8=");
        public static string INSTALL_IN_DAY_LOG = EncryptManager.decode("HxtdAAkFQigALBcM");
        public static string CLICK_LOG = EncryptManager.decode("FRlHFwM=");
        public static string CLICK_AD_IN_MOREGAME = EncryptManager.decode("FRlHFwMoSigAJRkHSzMJBEs=");

        public static string VIEW_LOG = EncryptManager.decode("ABxLAw==");
        public static string INSTALL_LOG = EncryptManager.decode("HxtdAAkFQg==");
        public static string EXIT_GAME_LOG = EncryptManager.decode("Ew1HAC8IQwQ=");
        public static string EXIT_GAME_CLICK_LOG = EncryptManager.decode("FRlHFwMgQCQWAQIyTxkN");
    }
}
