/*
 * UI buttons call the public instance methods, each of which invokes the static delegate of the
 * same name; controllers subscribe to those delegates with += and remove themselves with -=. Every
 * delegate starts as an empty lambda, so a click with no subscribers still has something to
 * invoke. Because the delegates are static, every MenuEvents component in a scene feeds the same
 * subscriber lists, and a handler stays attached until it is removed.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace PushSquares {
	public class MenuEvents : MonoBehaviour {

		/// <summary>
		/// Starting from an empty lambda rather than null is what lets the Btn* methods invoke
		/// without a null check.
		/// </summary>
		public static Action OnBtnHome = () => {};
		public static Action OnBtnRestart = () => {};
		public static Action OnBtnSound = () => {};
		public static Action OnBtnTransparentMaker = () => {};
		public static Action OnBtnStepBack = () => {};
		public static Action OnBtnNextLevel = () => {};
		public static Action OnBtnSelectLevel = () => {};
		public static Action OnBtnRateYes = () => {};
		public static Action OnBtnRateLater = () => {};
		public static Action OnBtnRateNo = () => {};
		public static Action OnBtnRewVideo = () => {};
		/// <summary>
		/// The Text argument comes from the button's own wiring and is passed through unchanged to
		/// the level-load subscribers.
		/// </summary>
		public static Action<Text> OnBtnLevelLoad = (Text levelNumber) => {};
		public static Action OnBtnShare = () => {};
		public static Action OnBtnAchievs = () => {};
		public static Action OnBtnLeaders = () => {};

		public void BtnHome() {
			OnBtnHome();
		}

		public void BtnRestart() {
			OnBtnRestart();
		}

		public void BtnSound() {
			OnBtnSound();
		}

		public void BtnTransparentMaker() {
			OnBtnTransparentMaker();
		}

		public void BtnStepBack() {
			OnBtnStepBack();
		}

		public void BtnNextLevel() {
			OnBtnNextLevel();
		}

		public void BtnSelectLevel() {
			OnBtnSelectLevel();
		}

		public void BtnLevelLoad(Text txt) {
			OnBtnLevelLoad(txt);
		}

		public void BtnRateYes() {
			OnBtnRateYes();
		}
		public void BtnRateLater() {
			OnBtnRateLater();
		}
		public void BtnRateNo() {
			OnBtnRateNo();
		}

		public void BtnRewVideo() {
			OnBtnRewVideo();
		}

		public void BtnShare() {
			OnBtnShare();
		}

		public void BtnAchievs() {
			OnBtnAchievs();
		}

		public void BtnLeaders() {
			OnBtnLeaders();
		}
	}
}
