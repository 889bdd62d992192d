// The start: a scene of the game built in code, and one short play in it.
using System;
using UnityEngine;
using UnityEngine.UI;
using ZenmerexGames;
using ZenmerexGames.Menus;

public static class Example {
	/// <summary>
	/// Kept static so that Main and the tests, which import Example statically, reach the built
	/// objects after Build.
	/// </summary>
	public static GameObject car, water;
	public static GameMenuButtons[] buttons = new GameMenuButtons[4];
	public static GetFreeCointButton freeCoin;
	public static WelteTix_ShowGameIcons icons;

	// Tagged with its name; what Awake or OnEnable reads is set while the object is hidden.
	public static GameObject New(string name, bool active = true) {
		// The tag lets trigger checks such as ParkHitBox's CompareTag("Car") recognise the car by
		// its name.
		var go = new GameObject(name) { tag = name };
		go.SetActive(active);
		return go;
	}

	static ParkSpot Spot() {
		var go = New("ParkSpot", false);
		var spot = go.AddComponent<ParkSpot>();
		// Each hit box sits on its own object, so messages sent to the spot's object do not reach
		// the boxes, and Main sends to each box's object instead.
		spot.ParkHitBox = new[] { New("HitBox").AddComponent<ParkHitBox>(), New("HitBox").AddComponent<ParkHitBox>() };
		(spot.meshRenderer = new[] { go.AddComponent<MeshRenderer>() })[0].sharedMaterial = new Material();
		spot.ParkingText = New("ParkingText");
		go.SetActive(true);
		return spot;
	}

	public static void Build() {
		var manager = New("GameManager").AddComponent<GameManager>();
		manager.TurnAroundGO = New("TurnAroundText", false);
		var hud = New("GameHud").AddComponent<GameHud>();
		// The timer's object starts hidden, so Engine.Frame runs its Update only once something
		// shows it.
		hud.parkTimer = New("ParkTimer", false).AddComponent<ParkTimer>();
		hud.spotfinder = New("Spotfinder");
		hud.cameraHelp = New("CameraHelp", false);
		hud.gearShiftArrows = new[] { New("Gear0", false), New("Gear1", false) };
		New("Menus").AddComponent<MenuManager>().menus = new[] { New("Menu", false) };
		// Singleton creates the LevelManager on this first access.
		Singleton<LevelManager>.instance.parkSpots = new[] { Spot(), Spot() };
		car = New("Car");
		(manager.currentCar = car.AddComponent<Car>()).axisCarController = car.AddComponent<AxisCarController>();
		car.AddComponent<Rigidbody>();
		car.AddComponent<CheckCollisionWithWater>();
		car.AddComponent<Collider>();
		water = New("Water");
		water.AddComponent<Collider>();
		water.AddComponent<MeshRenderer>().sharedMaterial = new Material();
		water.AddComponent<WaveDynamicBlocker>().BlockingObject = car;
		for (int i = 0; i < 4; i++)
			(buttons[i] = New("Button").AddComponent<GameMenuButtons>()).buttonType = (GameMenuButtons.ButtonType)i;
		freeCoin = New("FreeCoinButton").AddComponent<GetFreeCointButton>();
		var panel = New("GameIcons", false);
		panel.AddComponent<Image>();
		icons = panel.AddComponent<WelteTix_ShowGameIcons>();
		// Icons and PackageNames run in parallel: the GameIcons test looks up the shown sprite's
		// index in Icons and expects the package at that same index.
		icons.Icons = new[] { new Sprite(), new Sprite() };
		icons.PackageNames = new[] { "com.example.one", "com.example.two" };
		panel.SetActive(true);
	}

	static void Main() {
		Build();
		// A zero-length frame runs every active behaviour's Start and first Update without moving
		// time.
		Engine.Frame(0);
		GameManager game = GameManager.instance;
		ParkSpot[] spots = Singleton<LevelManager>.instance.parkSpots;
		Collider body = car.GetComponent<Collider>();
		foreach (ParkHitBox box in spots[0].ParkHitBox)
			box.gameObject.SendMessage("OnTriggerEnter", body);
		// ParkTimer counts its default parkTime of 3 down by a deltaTime of 1 per frame, 3 to 2 to
		// 1 to 0, so once started it ends the game as Parked on the third frame.
		for (int second = 1; second <= 3; second++) {
			spots[0].gameObject.SendMessage("OnTriggerStay", body);
			Engine.Frame(1);
			Console.WriteLine($"parked for {second} s: {game.state.currentState}");
		}
		buttons[2].OnPointerClick(null);
		Console.WriteLine($"won as {game.gameOverType}; NextLevel shows the second spot: {spots[1].gameObject.activeSelf}");
		car.SendMessage("OnTriggerEnter", water.GetComponent<Collider>());
		Console.WriteLine("into the water: " + game.gameOverType);
		water.SendMessage("OnWillRenderObject");
		Console.WriteLine("water blocked at " + water.GetComponent<Renderer>().sharedMaterial.GetVector("_WorldBlockerPosition"));
		freeCoin.OnPointerClick(null);
		Console.WriteLine("coins: " + Singleton<GameData>.instance.totalCoins);
		icons.ClickOnIcon();
		buttons[0].OnPointerClick(null);
		Console.WriteLine("MainMenu loads " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
	}
}
