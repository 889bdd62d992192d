/*
 * Publishes itself as instance at Awake and holds the current car and game state. GameOver records
 * the reason and switches to GameOver, and LevelManager later sets the state back.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	public static GameManager instance;
	public GameObject TurnAroundGO;
	public Car currentCar;
	public State state = new();
	public GameOverType gameOverType;

	void Awake() {
		instance = this;
	}

	public void GameOver(GameOverType type) {
		gameOverType = type;
		state.currentState = GameState.GameOver;
	}

	public class State { public GameState currentState; }
	public enum GameState { GameInProgress, GameOver }
	public enum GameOverType { OffRoad, Parked }
}
