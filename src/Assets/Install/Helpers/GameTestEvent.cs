/*
 * Lets scene objects raise the static level-complete and rate-us actions, which start as empty
 * delegates.
 */
using System;
using UnityEngine;

namespace PushSquares {
	public class GameTestEvent : MonoBehaviour {

		public static Action OnLevelComplete = () => {};
		public static Action OnRateUsShow = () => {};

		public void LevelComplete() {
			OnLevelComplete();
		}

		public void RateUsShow() {
			OnRateUsShow();
		}
	}
}
