/*
 * The five scenes of the game in build order, as the engine would load them from the scene files:
 * each makes just the objects that its scripts use, active or not, with the scripts' public fields
 * wired as the scene wires them.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Counter that gives each Place call its own spot. GamePlay resets it, so every load of that
	/// scene repeats the same positions.
	/// </summary>
	static int places;

	public static void Register()
	{
		// Registration order is the scene index: Splash 0, MainMenu 1, LevelSelection 2,
		// ControlSelection 3, GamePlay 4. Open(0) and Application.LoadLevel(int) use these
		// indexes.
		Engine.AddScene("Splash", () => Obj("Splash").AddComponent<SplashScreen>());
		Engine.AddScene("MainMenu", () => {
			MainCamera();
			// The loading screen starts inactive and is shown only when a script activates it.
			Obj("Menu").AddComponent<MainMenuScript>().loadingIMg = Obj("Loading", null, false);
		});
		Engine.AddScene("LevelSelection", () => {
			MainCamera();
			LevelSelectionScript selection = Obj("LevelSelection").AddComponent<LevelSelectionScript>();
			selection.Levels = Obj("Levels");
			for (int i = 1; i <= 10; i++)
				Obj("Lock", Obj("Level" + i, selection.Levels));
			selection.LoadingScreen = Obj("Loading", null, false);
		});
		Engine.AddScene("ControlSelection", () => {
			MainCamera();
			Obj("ControlSelection").AddComponent<ControllerSelection>().LoadingScreen = Obj("Loading", null, false);
		});
		Engine.AddScene("GamePlay", GamePlay);
	}

	static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		GameObject g = new GameObject(name) { tag = tag };
		// Parenting through Transform.parent keeps the world position, so a new object stays at
		// the origin whether or not it has a parent.
		g.transform.parent = parent == null ? null : parent.transform;
		// Activation is set last, so the object's own active flag is exactly the argument given.
		g.SetActive(active);
		return g;
	}

	/// <summary>An object at a place and facing of its own.</summary>
	static GameObject Place(string name, bool active = true)
	{
		GameObject g = Obj(name, null, active);
		// The first Place call lands at (10, 0, 1) facing 10 degrees, and the second at (20, 0, 4)
		// facing 20 degrees. The z value grows as the square of the count, so no two places
		// coincide.
		g.transform.position = new Vector3(++places * 10, 0, places * places);
		g.transform.eulerAngles = new Vector3(0, places * 10, 0);
		return g;
	}

	/// <summary>Placeholder objects for an array field, named after it and their index.</summary>
	static GameObject[] Row(string field, int count, bool active)
	{
		// Row("levels", 10, false) gives levels0 to levels9, all inactive, each at its own place.
		return Enumerable.Range(0, count).Select(i => Place(field + i, active)).ToArray();
	}

	static GameObject MainCamera()
	{
		GameObject camera = Obj("Main Camera");
		AudioScript audio = camera.AddComponent<AudioScript>();
		// The camera's AudioScript plays through an AudioSource on the same object. Its clips are
		// named only so that played sounds can be told apart.
		audio.audioPlay = camera.AddComponent<AudioSource>();
		audio.BtnClip = new AudioClip { name = "Button" };
		audio.hrnClip = new AudioClip { name = "Horn" };
		return camera;
	}

	static T Label<T>(string name, GameObject parent) where T : Component, new()
	{
		return Obj(name, parent).AddComponent<T>();
	}

	static GameObject Vehicle(string name, Vector3 place)
	{
		// Vehicles start inactive.
		GameObject vehicle = Obj(name, null, false);
		vehicle.transform.position = place;
		// POS is the vehicle's first child (index 0). The Pivot added in GamePlay becomes index 1,
		// which GetChild(1) below depends on.
		vehicle.AddComponent<CollisionManager>().POS = Obj(name + "POS", vehicle);
		vehicle.AddComponent<AudioSource>();
		return vehicle;
	}

	static void GamePlay()
	{
		// Reset before any Place call, so a reload repeats the first load's positions.
		places = 0;
		GameObject script = Obj("Script");
		GameManager manager = script.AddComponent<GameManager>();
		MainScript main = script.AddComponent<MainScript>();
		PauseMenuButtons pause = script.AddComponent<PauseMenuButtons>();
		manager.mainscript = main;

		GameObject camera = MainCamera();
		manager.MainCamera = camera.AddComponent<Camera>();
		camera.AddComponent<SmoothFollowOld>();
		camera.AddComponent<Camera_Distance>();
		main.MainCamera = camera;

		// Each chained assignment shares one object between MainScript and GameManager, so either
		// script showing or hiding it affects both.
		main.Objective = manager.ObjectiveScreen = Obj("ObjectiveScreen", null, false);
		manager.textObj = Label<Text>("ObjectiveText", manager.ObjectiveScreen);
		main.ObjSuccess = manager.ObjectiveSucessFullScreen = Obj("ObjectiveSuccess", null, false);
		main.ObjFail = manager.objectiveFailScreen = Obj("ObjectiveFail", null, false);
		main.PauseScreen = pause.PauseObj = Obj("PauseScreen", null, false);
		manager.ControlScreen = Obj("ControlScreen", null, false);
		manager.loadingIMg = Obj("Loading", null, false);

		GameObject truck = Vehicle("ArmyTruck", new Vector3(0, 0, -20));
		GameObject tank = Vehicle("Tank", new Vector3(0, 0, -40));
		GameObject jeep = Vehicle("Jeep", new Vector3(0, 0, -60));
		main.Player = new[] { truck, tank, jeep };
		foreach (GameObject car in main.Player) {
			car.AddComponent<RCCCarControllerV2>();
			// Pivot sits one unit above its vehicle and is tagged "Pivot". It is the vehicle's
			// second child.
			Obj("Pivot" + car.name, car, true, "Pivot").transform.position = car.transform.position + new Vector3(0, 1, 0);
		}
		manager.ArmyTruck = truck;
		manager.Tank = tank;
		manager.Jeep = jeep;
		// Lists only the tank's and the jeep's Pivot children, at child index 1 after POS.
		manager.Pivot = new[] { tank.transform.GetChild(1).gameObject, jeep.transform.GetChild(1).gameObject };
		GameObject[] chains = new GameObject[2];
		for (int i = 0; i < 2; i++) {
			// Each wheel's WheelRotate and each chain's AnimateTexture start disabled. Every
			// object here is a tank child after POS and Pivot.
			Obj("Wheel" + i, tank, true, "Wheels").AddComponent<WheelRotate>().enabled = false;
			Obj("BrakeWheel" + i, tank, true, "Break").AddComponent<Drive_Wheel>();
			chains[i] = Obj("Chain" + i, tank, true, "chain");
			chains[i].AddComponent<Renderer>();
			chains[i].AddComponent<AnimateTexture>().enabled = false;
		}

		GameObject controls = main.Controls = Obj("Controls");
		// The gas and brake buttons are told apart by their tags, Speed and Back. Each gets a
		// PointerHandler that knows the tank and its chains.
		main.BoolFinder = new[] { Obj("Gas", controls, true, "Speed"), Obj("Brake", controls, true, "Back") };
		foreach (GameObject button in main.BoolFinder) {
			button.AddComponent<RCCUIController>();
			PointerHandler handler = button.AddComponent<PointerHandler>();
			handler.Tank = tank;
			handler.Chains = chains;
		}
		Obj("Up", controls, true, "Up").AddComponent<TeleScopeRotation>();
		GameObject dashboard = Obj("Dashboard", controls);
		dashboard.AddComponent<RCCDashboardInputs>();
		RCCUIDashboardDisplay display = dashboard.AddComponent<RCCUIDashboardDisplay>();
		display.RPMLabel = Label<Text>("RPM", dashboard);
		display.KMHLabel = Label<Text>("KMH", dashboard);
		display.GearLabel = Label<Text>("Gear", dashboard);
		main.TrainControls = Obj("TrainControls");
		// Label works for any component with a parameterless constructor, here a Slider.
		Slider slider = Label<Slider>("TrainSlider", main.TrainControls);
		main.SlowDown = Obj("SlowDown");
		main.PauseButton = pause.PauseButton = Obj("PauseButton");
		main.hint = Obj("Hint");
		main.TimeText = Label<Text>("TimeText", null);

		GameObject train = manager.Train = Vehicle("Train", Vector3.zero);
		// DestroyTrain shares the POS child that Vehicle made for the train's CollisionManager.
		train.AddComponent<DestroyTrain>().Pos = train.GetComponent<CollisionManager>().POS;
		VolumeManager volume = train.AddComponent<VolumeManager>();
		volume.sd = slider;
		volume.SlowDownPointer = main.SlowDown;
		volume.TargetLevelFive = Obj("TargetLevelFive");
		volume.TargetLevelFive.transform.position = new Vector3(0, 0, 500);
		main.TrainAudioSource = train.GetComponent<AudioSource>();
		manager.CamtrainPos = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			// Only the first camera spot is tagged Pivot. The train is at the origin with no
			// rotation, so the spots sit at (0, 3, -8), (0, 4, 0) and (0, 5, 8).
			manager.CamtrainPos[i] = Obj("CamtrainPos" + i, train, true, i == 0 ? "Pivot" : "Untagged");
			manager.CamtrainPos[i].transform.position = new Vector3(0, 3 + i, -8 + 8 * i);
		}
		manager.TrainCamera = Label<Camera>("TrainCamera", train);
		manager.TrainCamera.gameObject.AddComponent<SmoothFollowCS>();

		manager.terrainGameObject = Label<Terrain>("Terrain", null);
		// The arrow gets eleven targets, each at its own place.
		Obj("Arrow").AddComponent<lookAt>().target = Row("ArrowTarget", 11, true).Select(g => g.transform).ToArray();
		GameObject gate = Obj("Gate");
		gate.AddComponent<HingeJoint>();
		gate.AddComponent<Break_Joint>();
		manager.FirePrefab = Obj("Fire");
		manager.TankPosition = Place("TankPosition");
		// Each zone is tagged with its own name and given a Collider, so "enter" and "stay" can
		// use it as a zone.
		foreach (string zone in new[] { "Parking", "ParkingOne", "ParkingTwo", "Des", "End" })
			Obj(zone, null, true, zone).AddComponent<Collider>();
		// The levels row and the ObjectsToShow row start inactive. The player positions, the
		// parking spots and the arrow rows start active.
		manager.levels = Row("levels", 10, false);
		manager.PlayerPositions = Row("PlayerPositions", 10, true);
		manager.ObjectsToShow = Row("ObjectsToShow", 9, false);
		manager.ParkingArray = Row("ParkingArray", 5, true);
		manager.ArrowArray = Row("ArrowArray", 2, true);
	}
}
