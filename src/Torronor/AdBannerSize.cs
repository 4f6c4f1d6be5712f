/*
 * Five banner size choices, numbered 0 to 4 in declaration order.
 */
using UnityEngine;
namespace Torronor
{
	public enum AdBannerSize
	{
		Banner,
		MediumRectangle,
		IABBanner,
		Leaderboard,
		SmartBanner
	}
}
