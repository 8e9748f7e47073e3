/*
 * Keeps the sound button's sprite and transparency in step with the stored sound flag. Initialize
 * applies the current flag before subscribing to the button event. Each click swaps the visuals
 * based on the old value, flips the flag, and can also play the menu click sound.
 */
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using System;

namespace PushSquares {

	public class BtnSoundCtrl : IInitializable, IDisposable {

		[System.Serializable]
		public class SceneSettings {
			[SerializeField]
			private Image imgSound;
			public Image ImgSound {get {return imgSound;}}
		}

		[System.Serializable]
		public class Settings {
			[Tooltip("Sprite of 'soundOn' button")]
			[SerializeField]
			private Sprite soundOn;
			[Tooltip("Sprite of 'soundOff' button")]
			[SerializeField]
			private Sprite soundOff;
			/// <summary>
			/// For example, 0.4 draws the button at 40% opacity while sound is off; when sound is
			/// on, the code always uses 1.
			/// </summary>
			[Tooltip("Value of 'BtnSound' transparency, when it's off")]
			[Range(0,1)]
			[SerializeField]
			private float alphaBtnSoundOff;
			[Tooltip("Is play UI sound on click?")]
			[SerializeField]
			private bool isPlaySoundOnClick;


			public Sprite SoundOn {get {return soundOn;}}
			public Sprite SoundOff {get {return soundOff;}}
			public float AlphaBtnSoundOff {get {return alphaBtnSoundOff;}}
			public bool IsPlaySoundOnClick {get {return isPlaySoundOnClick;}}
		}

		private readonly Settings settings;
		private readonly SceneSettings scSettings;
		private readonly MenuHandler menuHandler;
		private readonly Image imgSound;

		public BtnSoundCtrl(Settings settings, SceneSettings scSettings, MenuHandler menuHandler) {
			this.settings = settings;
			this.scSettings = scSettings;
			this.menuHandler = menuHandler;
			imgSound = scSettings.ImgSound;
		}

		public void Initialize() {

			if(PrefsCenter.IsSoundOn) {
				imgSound.sprite = settings.SoundOn;
				// *full alpha
				imgSound.ColorSetAlpha(1.0f);
			} else {
				imgSound.sprite = settings.SoundOff;
				// *smallAlpha
				imgSound.ColorSetAlpha(settings.AlphaBtnSoundOff);
			}


			MenuEvents.OnBtnSound += OnBtnSound;
		}

		public void Dispose() {

			MenuEvents.OnBtnSound -= OnBtnSound;

		}

		private void OnBtnSound() {
			
			// The visuals are chosen from the value before the toggle, so this branch must run
			// before the flag is flipped below.
			if(PrefsCenter.IsSoundOn) {
				imgSound.sprite = settings.SoundOff;
				imgSound.ColorSetAlpha(settings.AlphaBtnSoundOff);
			} else {
				imgSound.sprite = settings.SoundOn;
				imgSound.ColorSetAlpha(1.0f);
			}
			PrefsCenter.IsSoundOn = !PrefsCenter.IsSoundOn;
			// Runs after the toggle, so with sound just turned off the click still goes through
			// PlayMenuClick, and it is up to MenuHandler whether anything is heard.
			if(settings.IsPlaySoundOnClick) {
				menuHandler.PlayMenuClick();
			}
		}
	}

}
