// Stand-in for Google Play Games (GooglePlayGames): sign-in state from the engine's Social.localUser; UI calls print.
using UnityEngine;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();

		public static PlayGamesPlatform Activate() { return Instance; }

		public bool IsAuthenticated() { return Social.localUser.authenticated; }

		public void ShowLeaderboardUI() { Engine.Print("leaderboards shown"); }

		public void ShowLeaderboardUI(string leaderboardId) { Engine.Print("leaderboard shown: " + leaderboardId); }
	}
}
