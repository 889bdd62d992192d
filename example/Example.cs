// One scene of the game built in code, for the tests.
using System;
using UnityEngine;
using UnityEngine.UI;
using ZenmerexGames;
using ZenmerexGames.Menus;

public static class GameScene {
	public static GameObject car, water;
	public static GameMenuButtons[] buttons = new GameMenuButtons[4];
	public static GetFreeCointButton freeCoin;
	public static WelteTix_ShowGameIcons icons;

	// Tagged with its name; what an Awake or OnEnable reads is set while the object is hidden.
	static GameObject New(string name, bool active = true) {
		var go = new GameObject(name) { tag = name };
		go.SetActive(active);
		return go;
	}

	static ParkSpot Spot() {
		var go = New("ParkSpot", false);
		var spot = go.AddComponent<ParkSpot>();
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
		hud.parkTimer = New("ParkTimer", false).AddComponent<ParkTimer>();
		hud.spotfinder = New("Spotfinder");
		hud.cameraHelp = New("CameraHelp", false);
		hud.gearShiftArrows = new[] { New("Gear0", false), New("Gear1", false) };
		New("Menus").AddComponent<MenuManager>().menus = new[] { New("Menu", false) };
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
		icons.Icons = new[] { new Sprite(), new Sprite() };
		icons.PackageNames = new[] { "com.example.one", "com.example.two" };
		panel.SetActive(true);
	}
}
