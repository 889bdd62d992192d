/*
 * Runs xunit tests on the scene that Example.Build makes, driving frames and trigger messages by
 * hand and checking the game state, HUD objects, loaded scene, coins and console output. Each test
 * runs on a fresh instance, whose constructor clears Engine, redirects Console into a buffer,
 * rebuilds and runs one zero-length frame, and the new Awake calls re-point the static instance
 * fields. Tests run one at a time because Engine, Console, Example and Singleton hold shared
 * static state.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using ZenmerexGames;
using ZenmerexGames.Menus;
using static Example;
using static GameManager;
using static GameManager.GameState;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	/// <summary>
	/// Debug.DrawLine and Application.OpenURL in the stubs print here.
	/// </summary>
	readonly StringWriter output = new();
	GameManager game => GameManager.instance;
	readonly ParkSpot spot;

	public GameTests() {
		Engine.Clear();
		Console.SetOut(output);
		Build();
		(spot = Singleton<LevelManager>.instance.parkSpots[0]).gameObject.SetActive(true);
		Engine.Frame(0);
	}

	void Is(GameState state) => Assert.Equal(state, game.state.currentState);

	[Fact]
	public void Water() {
		// The test expects game over to come back after a one-second frame while the car is still
		// in the water, and not after the car has left.
		void Resume() {
			game.state.currentState = GameInProgress;
			Engine.Frame(1);
		}
		car.SendMessage("OnTriggerEnter", water.GetComponent<Collider>());
		Is(GameOver);
		Assert.Equal(GameOverType.OffRoad, game.gameOverType);
		Resume();
		Is(GameOver);
		car.SendMessage("OnTriggerExit", water.GetComponent<Collider>());
		Resume();
		Is(GameInProgress);
		// New tags the object TurnAround after its name.
		car.SendMessage("OnTriggerEnter", New("TurnAround").AddComponent<Collider>());
		Assert.True(game.TurnAroundGO.activeSelf);
	}

	[Fact]
	public void Parking() {
		GameObject timer = GameHud.instance.parkTimer.gameObject;
		GameObject[] arrows = GameHud.instance.gearShiftArrows;
		Collider body = car.GetComponent<Collider>();
		body.GetComponent<Rigidbody>().velocity = Vector3.forward;
		void Shows(Color color) => Assert.Equal(color, spot.meshRenderer[0].sharedMaterial.GetColor("_Color"));
		void Box(int i, string message) => spot.ParkHitBox[i].gameObject.SendMessage(message, body);
		void Stay(Color color) {
			spot.gameObject.SendMessage("OnTriggerStay", body);
			Shows(color);
		}

		Box(0, "OnTriggerEnter");
		Box(1, "OnTriggerEnter");
		Stay(Color.green);
		// This uses 2 of the 3 seconds. Hiding the timer then zeroes it through
		// ParkTimer.OnDisable, so after re-entry 2 s leave 1 s and the last 1 s ends the game.
		Engine.Frame(2);
		Box(1, "OnTriggerExit");
		Stay(Color.yellow);
		Assert.False(timer.activeSelf);
		Box(1, "OnTriggerEnter");
		Stay(Color.green);
		Engine.Frame(2);
		Stay(Color.green);
		Is(GameInProgress);
		Engine.Frame(1);
		Is(GameOver);
		Assert.Equal(GameOverType.Parked, game.gameOverType);

		// With no controller, the test expects the timer to stay hidden even on green.
		game.currentCar.axisCarController = null;
		Stay(Color.green);
		Assert.False(timer.activeSelf);
		(game.currentCar.axisCarController = car.GetComponent<AxisCarController>()).inputGear = 1;
		Stay(Color.green);
		Assert.True(arrows[0].activeSelf && !arrows[1].activeSelf && GameHud.instance.cameraHelp.activeSelf);

		// A Trailer collider leaving must not show the parking text, but the car leaving must.
		spot.gameObject.SendMessage("OnTriggerExit", New("Trailer").AddComponent<Collider>());
		Assert.False(spot.ParkingText.activeSelf);
		spot.gameObject.SendMessage("OnTriggerExit", body);
		Assert.True(spot.ParkingText.activeSelf);
		Shows(Color.red);
	}

	[Fact]
	public void MenuButtons() {
		GameObject menu = MenuManager.instance.menus[0];
		AudioSource music = Singleton<AudioManager>.instance.music;
		buttons[0].hotkey = KeyCode.R;
		foreach (int button in new[] { 3, 1, 0 }) {
			menu.SetActive(true);
			music.Play();
			// Button 0 fires through its hotkey, since Frame sets R as the key down for that
			// frame.
			if (button > 0) buttons[button].OnPointerClick(null); else Engine.Frame(0, KeyCode.R);
			Assert.Equal(button == 1 ? "Game" : "MainMenu", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
			Assert.False(menu.activeSelf || music.isPlaying);
		}
		Assert.Equal(1, PlayerPrefs.GetInt("GoToGarage"));

		Singleton<LevelManager>.instance.currentMission = 0;
		game.state.currentState = GameOver;
		menu.SetActive(true);
		// With two spots, StartNextMission takes mission 0 to (0 + 1) % 2 = 1, hiding spot 0, and
		// the second click wraps back to 0.
		buttons[2].OnPointerClick(null);
		Assert.False(spot.gameObject.activeSelf || menu.activeSelf);
		Is(GameInProgress);
		buttons[2].OnPointerClick(null);
		Assert.True(spot.gameObject.activeSelf);

		MenuManager.instance = null;
		music.Play();
		buttons[1].OnPointerClick(null);
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void FreeCoin() {
		// The count is relative because the GameData singleton keeps its coins across tests.
		int coins = Singleton<GameData>.instance.totalCoins;
		freeCoin.OnPointerClick(null);
		Assert.Equal(coins + 1, Singleton<GameData>.instance.totalCoins);
	}

	[Fact]
	public void WaveBlocker() {
		car.transform.position = new Vector3(1, 2, 3);
		water.SendMessage("OnWillRenderObject");
		// The Vector3-to-Vector4 conversion sets w to 0.
		Assert.Equal(new Vector4(1, 2, 3, 0), water.GetComponent<Renderer>().sharedMaterial.GetVector("_WorldBlockerPosition"));
	}

	[Fact]
	public void GameIcons() {
		icons.ClickOnIcon();
		Assert.EndsWith("id=" + icons.PackageNames[Array.IndexOf(icons.Icons, icons.IMG.sprite)], output.ToString().Trim());
	}

	[Fact]
	public void ParkSpotGizmo() {
		spot.gameObject.SendMessage("OnDrawGizmos");
		string[] lines = output.ToString().Trim().Split(Environment.NewLine);
		// DrawArrow prints 3 lines and DebugLocalCube prints 12, one for each corner pair
		// differing in a single bit: 24 minus 12 set bits.
		Assert.Equal(15, lines.Length);
		Assert.StartsWith($"DrawLine {new Vector3()} {Vector3.forward}", lines[0]);
		Assert.Contains($"DrawLine {new Vector3(-1, 0, -2)} {new Vector3(1, 0, -2)} {Color.green}", lines);
	}
}
