/*
 * Subscribes to the achievements button on Initialize and unsubscribes on Dispose; each click
 * first reports the configured achievements, then opens the achievements view.
 */
using UnityEngine;
using Zenject;
using System;

namespace PushSquares {

	public class BtnAchievsCtrl : IInitializable, IDisposable {

		private readonly LeaderBoardSettings.Settings leaderboards;

		public BtnAchievsCtrl(LeaderBoardSettings.Settings leaderboards) {
			this.leaderboards = leaderboards;
		}

		public void Initialize() {

			MenuEvents.OnBtnAchievs += OnBtnAchievs;
		}

		public void Dispose() {

			MenuEvents.OnBtnAchievs -= OnBtnAchievs;

		}

		private void OnBtnAchievs() {
			LeaderBoardsCtrl.ReportAchievements(leaderboards.Achievements);
			LeaderBoardsCtrl.ShowAchievments();
		}

	}

}
