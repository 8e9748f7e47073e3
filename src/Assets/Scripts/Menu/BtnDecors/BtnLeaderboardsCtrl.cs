/*
 * Handles the leaderboard button: on each click it reports the stored completed-level count as the
 * score, then the achievements, and then opens the leaderboard.
 */
using UnityEngine;
using System;
using Zenject;

namespace PushSquares {
	
	public class BtnLeaderboardsCtrl : IInitializable, IDisposable {

		private readonly LeaderBoardSettings.Settings leaderboards;

		public BtnLeaderboardsCtrl(LeaderBoardSettings.Settings leaderboards) {
			this.leaderboards = leaderboards;
		}

		public void Initialize() {

			MenuEvents.OnBtnLeaders += OnBtnLeaders;
		}

		public void Dispose() {

			MenuEvents.OnBtnLeaders -= OnBtnLeaders;

		}

		private void OnBtnLeaders() {
			// Reporting before showing lets the opened leaderboard include the latest
			// completed-level count.
			LeaderBoardsCtrl.ReportScore(PrefsCenter.LevelsCompleteQTY, leaderboards.LeaderboardID);
			LeaderBoardsCtrl.ReportAchievements(leaderboards.Achievements);
			LeaderBoardsCtrl.ShowLeaderboard(leaderboards.LeaderboardID, leaderboards.DoOpenDirectly);
		}

	}
}
