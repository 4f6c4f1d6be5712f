/*
 * JSON response shape: a status flag plus an ActiveAd with one integer, statusAction.
 */
namespace Torronor
{
    public class ActiveAdData
    {
        public bool status;
        public ActiveAd data;
    }


    public class ActiveAd
    {
        public int statusAction;
    }
}
