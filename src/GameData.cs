/*
 * Holds scene names and a coin total, reached through Singleton<GameData>.
 */
using UnityEngine;

public class GameData : MonoBehaviour {
	public string mainMenuSceneName = "MainMenu";
	public string gameSceneName = "Game";
	public int totalCoins;
}
