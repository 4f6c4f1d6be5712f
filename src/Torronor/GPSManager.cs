/*
 * Singleton wrapper over Google Play Games. Start activates the platform when IsActive is set, and
 * if IsAuthenticate is also set it signs the user in without a callback. The leaderboard and
 * achievement screens sign in first when needed and open only once sign-in succeeds. Score and
 * achievement reports are dropped silently when the user is not signed in. LeaderBoards is read by
 * position, so its order decides which board gets stars, levels and game scores.
 */
using System;
using System.Collections.Generic;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace Torronor
{
    public class GPSManager : SingletonGame<GPSManager>
    {
        public bool IsActive;
        public bool IsAuthenticate;
        public List<string> LeaderBoards;

        void Start()
        {
            if (IsActive)
            {
                PlayGamesPlatform.Activate();
                if (IsAuthenticate)
                {
                    if (!PlayGamesPlatform.Instance.IsAuthenticated())
                    {
                        Authenticate(null);
                    }
                }
            }
        }

        /// <summary>
        /// Runs callback only after a successful sign-in. A failed sign-in, or a null callback as
        /// passed from Start, leads to nothing further.
        /// </summary>
        void Authenticate(Action callback)
        {
            Social.localUser.Authenticate((bool success) =>
            {
                if (success)
                {
                    if (callback != null)
                    {
                        callback();
                    }
                }
            });
        }

        public void AuthenticateAndShowLeaderBoard()
        {
            if (!PlayGamesPlatform.Instance.IsAuthenticated())
            {
                Authenticate(ShowAllLeaderBoard);
            }
            else
            {
                ShowAllLeaderBoard();
            }
        }

        public void ShowLeaderBoard(string leaderBoard)
        {
            PlayGamesPlatform.Instance.ShowLeaderboardUI(leaderBoard);
        }

        public void ShowAllLeaderBoard()
        {
            PlayGamesPlatform.Instance.ShowLeaderboardUI();
        }

        public void UnLockAchievement(string achievement, Action callBackSuccess)
        {
            if (!PlayGamesPlatform.Instance.IsAuthenticated())
            {
                return;
            }
            PlayGamesPlatform.Activate();
            // A progress of 100 reports the achievement as fully unlocked; callBackSuccess fires
            // only when the report succeeds.
            Social.ReportProgress(achievement, 100.0f, (bool success) =>
            {
                if (success)
                {
                    if (callBackSuccess != null)
                    {
                        callBackSuccess();
                    }
                }
            });
        }

        public void ShowAchievementUI()
        {
            if (!PlayGamesPlatform.Instance.IsAuthenticated())
            {
                Authenticate(Social.ShowAchievementsUI);
            }
            else
            {
                Social.ShowAchievementsUI();
            }
        }

        public void PutScore(long score, string leaderBoard)
        {
            if (!PlayGamesPlatform.Instance.IsAuthenticated())
            {
                return;
            }
            PlayGamesPlatform.Activate();
            Social.ReportScore(score, leaderBoard, (bool success) => { });
        }

        /// <summary>
        /// These three helpers need at least three LeaderBoards entries: index 0 takes the total
        /// star count, 1 the level and 2 the game score.
        /// </summary>
        public void PutStar()
        {
            PutScore(GameSharedPref.GetTotalStar(), LeaderBoards[0]);
        }

        public void PutLevel(int level)
        {
            PutScore(level, LeaderBoards[1]);
        }

        /// <summary>
        /// The cast truncates toward zero, so a score of 57.9 is posted as 57.
        /// </summary>
        public void PutScoreGame(float score)
        {
            PutScore((long) score, LeaderBoards[2]);
        }
    }
}
