/*
 * Publishes itself as instance at Awake and hides every object in menus on request.
 */
using UnityEngine;

namespace ZenmerexGames.Menus {
	public class MenuManager : MonoBehaviour {
		public static MenuManager instance;
		public GameObject[] menus;

		void Awake() {
			instance = this;
		}

		public void CloseAllMenus() {
			foreach (GameObject menu in menus)
				menu.SetActive(false);
		}
	}
}
