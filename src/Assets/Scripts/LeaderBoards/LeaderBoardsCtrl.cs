/*
 * Static wrappers over Unity's Social API for reporting scores and achievement progress, with
 * their results ignored, and for showing the achievement or leaderboard UIs; a single leaderboard
 * opens through Game Center.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;

namespace PushSquares {

	public static class LeaderBoardsCtrl {

		public static void ReportScore(long score, string leaderboardID) {
			Social.ReportScore(score, leaderboardID, success => {});
		}

		// *progress is completed levels over the achievement's levels, at most 100%
		public static void ReportAchievements(LeaderBoardSettings.Achievement[] achievements) {
			foreach(LeaderBoardSettings.Achievement achiev in achievements) {
				// 7 levels of 20 give 35.0 and 25 of 20 give 100; the 100.0 factor keeps the
				// division floating-point.
				Social.ReportProgress(achiev.id, Math.Min(100.0, 100.0 * PrefsCenter.LevelsCompleteQTY / achiev.levelsQty), success => {});
			}
		}

		public static void ShowAchievments() {
			Social.ShowAchievementsUI();
		}

		public static void ShowLeaderboard(string leaderboardID, bool doOpenDirectly) {
			if(doOpenDirectly) {
				GameCenterPlatform.ShowLeaderboardUI(leaderboardID, TimeScope.AllTime);
			} else {
				Social.ShowLeaderboardUI();
			}
		}
	}
}
