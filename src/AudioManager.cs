/*
 * Gives its object an AudioSource at Awake and stops it on request.
 */
using UnityEngine;

namespace ZenmerexGames {
	public class AudioManager : MonoBehaviour {
		public AudioSource music;

		void Awake() {
			music = gameObject.AddComponent<AudioSource>();
		}

		public void StopMusic() {
			music.Stop();
		}
	}
}
