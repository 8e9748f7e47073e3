// Stand-in for the Unity engine's services (an engine is not rebuilt): the log, URLs, sound and the
// platform's leaderboards and achievements, each printed to the console.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Application {
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
	}

	public class AudioSource : Behaviour {
		public void PlayOneShot(AudioClip clip, float volumeScale) { Console.WriteLine("Sound: " + clip.name); }
	}

	public static class Social {
		// what was reported: the scores by leaderboard, the progress (percent) by achievement
		public static readonly Dictionary<string, long> scores = new Dictionary<string, long>();
		public static readonly Dictionary<string, double> progress = new Dictionary<string, double>();

		public static void ReportScore(long score, string board, Action<bool> callback) {
			scores[board] = score;
			callback(true);
		}

		public static void ReportProgress(string achievementID, double percent, Action<bool> callback) {
			progress[achievementID] = percent;
			callback(true);
		}

		public static void ShowLeaderboardUI() {
			Console.WriteLine("Leaderboards: " + string.Join(", ", scores.Select(p => p.Key + " " + p.Value)));
		}

		public static void ShowAchievementsUI() {
			Console.WriteLine("Achievements: " + string.Join(", ", progress.Select(p => p.Key + " " + p.Value + "%")));
		}
	}
}

namespace UnityEngine.SocialPlatforms {
	public enum TimeScope { Today, Week, AllTime }
}

namespace UnityEngine.SocialPlatforms.GameCenter {
	public class GameCenterPlatform {
		public static void ShowLeaderboardUI(string leaderboardID, TimeScope timeScope) {
			Console.WriteLine("Leaderboard " + leaderboardID + ": " + Social.scores.GetValueOrDefault(leaderboardID));
		}
	}
}
