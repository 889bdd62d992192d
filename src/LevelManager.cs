/*
 * Shows one park spot per mission. Start shows the current one, and StartNextMission hides it,
 * wraps to the next, shows that one, closes all menus through MenuManager.instance and puts the
 * game back in progress.
 */
using UnityEngine;
using ZenmerexGames.Menus;

namespace ZenmerexGames {
	public class LevelManager : MonoBehaviour {
		public ParkSpot[] parkSpots;
		public int currentMission;

		void Start() {
			parkSpots[currentMission].gameObject.SetActive(true);
		}

		/// <summary>
		/// After the last mission the first comes again.
		/// </summary>
		public void StartNextMission() {
			parkSpots[currentMission].gameObject.SetActive(false);
			currentMission = (currentMission + 1) % parkSpots.Length;
			parkSpots[currentMission].gameObject.SetActive(true);
			MenuManager.instance.CloseAllMenus();
			GameManager.instance.state.currentState = GameManager.GameState.GameInProgress;
		}
	}
}
