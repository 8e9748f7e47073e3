/*
 * Opens the share link on the share button event; Zenject's Initialize subscribes and Dispose
 * unsubscribes, so the static event drops this handler.
 */
using UnityEngine;
using Zenject;
using System;

namespace PushSquares {

	public class BtnShareCtrl : IInitializable, IDisposable {

		private readonly ShareSettings.Settings shareSettings;

		public BtnShareCtrl(ShareSettings.Settings shareSettings) {
			this.shareSettings = shareSettings;
		}

		public void Initialize() {

			MenuEvents.OnBtnShare += OnBtnShare;
		}

		public void Dispose() {

			MenuEvents.OnBtnShare -= OnBtnShare;

		}

		private void OnBtnShare() {
			Application.OpenURL(shareSettings.ShareLink);
		}

	}

}
