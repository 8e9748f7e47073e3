/*
 * Plays each clip at its holder's volume through one AudioSource on a GameObject made with the
 * player, and only while sound is on.
 */
using System;
using UnityEngine;

namespace PushSquares {

	[Serializable]
	public class AudioClipHolder {
		public AudioClip clip;
		[Range(0f, 1f)]
		public float volume;
	}

	public class AudioPlayer {

		private readonly AudioSource audioSource = new GameObject("AudioPlayer").AddComponent<AudioSource>();

		public void PlayOneShot(AudioClipHolder holder) {
			if(PrefsCenter.IsSoundOn) {
				audioSource.PlayOneShot(holder.clip, holder.volume);
			}
		}
	}
}
