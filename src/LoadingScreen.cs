/*
 * Switches to the named scene through SceneManager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace ZenmerexGames {
	public class LoadingScreen : MonoBehaviour {
		public void Load(string sceneName) {
			SceneManager.LoadScene(sceneName);
		}
	}
}
