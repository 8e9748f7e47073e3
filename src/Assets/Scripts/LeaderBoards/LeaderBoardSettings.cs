/*
 * Serializable leaderboard settings: the leaderboard ID, whether to open it alone, and
 * achievements, each an id with the completed levels it takes, all read through getters.
 */
using System;
using UnityEngine;

namespace PushSquares {

	public class LeaderBoardSettings {

		[Serializable]
		public class Settings {
			[SerializeField]
			private string leaderboardID;
			[Tooltip("Open this leaderboard alone, not all of them")]
			[SerializeField]
			private bool doOpenDirectly;
			[SerializeField]
			private Achievement[] achievements;

			public string LeaderboardID {get {return leaderboardID;}}
			public bool DoOpenDirectly {get {return doOpenDirectly;}}
			public Achievement[] Achievements {get {return achievements;}}
		}

		[Serializable]
		public class Achievement {
			public string id;
			[Tooltip("Completed levels, which the achievement takes")]
			public int levelsQty;
		}
	}
}
