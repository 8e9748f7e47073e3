/*
 * Serializable holder of the link the share button opens, read through a getter.
 */
using System;
using UnityEngine;

namespace PushSquares {

	public class ShareSettings {

		[Serializable]
		public class Settings {
			[Tooltip("Link, which 'BtnShare' opens")]
			[SerializeField]
			private string shareLink;
			public string ShareLink {get {return shareLink;}}
		}
	}
}
