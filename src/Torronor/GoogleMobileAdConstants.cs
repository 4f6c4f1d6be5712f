/*
 * Two small enums select the ad display size and the screen orientation.
 */
namespace Torronor
{
	public enum DisplayTypeAd
	{
		Small,
		Big
	};
	public enum ScreenType
	{
		Landscape,
		Potrait
	};
}
