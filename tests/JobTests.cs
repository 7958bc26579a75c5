/*
 * One test for each thing the player can do, then the rules that those rest on. Each drives the
 * game as a player does: the example player's scenes and commands, on the scripts in src/.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every test drives the game through Commands and reads scene objects by name. Console output,
/// PlayerPrefs, StaticVariables and Time.timeScale are process-wide. Tests running in parallel
/// would mix their printed output and saved progress, so the assembly turns parallelization off and
/// the constructor resets that state.
/// </summary>
public class JobTests
{
	/// <summary>
	/// Collects everything the game prints. Run clears it before each batch, so assertions on Run's
	/// result see only that batch.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	/// <summary>
	/// The static constructor runs once, before the first instance is built, so the scenes exist
	/// before any test calls Commands.Open with a scene index.
	/// </summary>
	static JobTests() { Scenes.Register(); }

	/// <summary>
	/// xUnit builds a new instance for every test, so this reset runs before each one. Setting
	/// timeScale back to 1 matters because a test that pauses or opens a screen leaves it at 0.
	/// </summary>
	public JobTests()
	{
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		StaticVariables.reset();
		StaticVariables.levelId = 1;
		Time.timeScale = 1;
	}

	/// <summary>Runs the commands and returns what the game printed meanwhile.</summary>
	string Run(params string[] lines)
	{
		// Clearing the builder, rather than making a new writer, keeps Console pointed at the
		// writer set in the constructor.
		output.GetStringBuilder().Clear();
		// Commands run in order. "wait" lines advance game time, so a pair such as "tap X", "wait
		// 0.02" lets a scene load that the tap only scheduled.
		foreach (string line in lines)
			Commands.Run(line);
		return output.ToString();
	}

	/// <summary>Opens a level as the level list leaves it: levelId set, GamePlay loaded and started.</summary>
	string Level(int id, params string[] lines)
	{
		// levelId must be set before scene 4 opens, because the level that appears depends on it.
		// LevelStart checks that id 1 activates "levels0".
		StaticVariables.levelId = id;
		Commands.Open(4);
		return Run(lines);
	}

	/// <summary>
	/// First throws when no object has the name, so a missing object fails the test at lookup. With
	/// duplicate names, the first one in Engine.Objects wins.
	/// </summary>
	static GameObject Obj(string name) { return Engine.Objects.First(o => o.name == name); }
	static T Get<T>(string name) { return Obj(name).GetComponent<T>(); }
	/// <summary>
	/// activeInHierarchy is false when any parent is inactive, so this reflects whether the object
	/// is really shown, not just its own flag.
	/// </summary>
	static bool Active(string name) { return Obj(name).activeInHierarchy; }
	static string Text(string name) { return Get<Text>(name).text; }
	/// <summary>
	/// GetInt returns 0 when the key is absent. FirstRunStoresOneUnlockedLevel shows that opening
	/// the main menu writes 1.
	/// </summary>
	static int Unlocked { get { return PlayerPrefs.GetInt(StaticVariables.LevelsPrefs); } }
	static SmoothFollowOld Follow { get { return Get<SmoothFollowOld>("Main Camera"); } }

	/// <summary>
	/// The tolerance is 0.01 world units. The failure message prints both vectors.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.True(Vector3.Distance(expected, actual) < 0.01f, expected + " != " + actual);
	}

	/// <summary>
	/// Drops y so the camera's height above a pivot does not count. For example, (0,5,0) and
	/// (3,7,4) give 5.
	/// </summary>
	static float Flat(Vector3 a, Vector3 b) { return Vector3.Distance(new Vector3(a.x, 0, a.z), new Vector3(b.x, 0, b.z)); }

	/// <summary>The object is still hidden after the first wait and shown after the second.</summary>
	void ShownBetween(string name, string notYet, string by)
	{
		Run(notYet);
		Assert.False(Active(name));
		Run(by);
		Assert.True(Active(name));
	}

	[Fact]
	public void StartThroughTheMenusToAFinishedLevel1()
	{
		Commands.Open(0);
		// Splash needs 1 s to reach the main menu, and the 0.1 s waits let each tapped scene
		// finish loading. ControlChoiceOpensGamePlay shows the GamePlay load lands between 0.4 s
		// and 0.5 s after the control tap, so 0.6 s is enough.
		Run("wait 1", "wait 0.1", "tap PlayGame", "wait 0.1", "tap Level1", "wait 0.1", "tap mobcontroller", "wait 0.6");
		Assert.Equal("GamePlay", Engine.SceneName);
		Assert.Equal("Load Tank On Truck!", Text("ObjectiveText"));
		// Parking the tank and waiting 1.1 s shows success and raises the unlocked count from 1 to
		// 2.
		Run("tap OkClickListener", "enter Tank Parking", "wait 1.1");
		Assert.True(Active("ObjectiveSuccess"));
		Assert.Equal(2, Unlocked);
	}

	[Fact]
	public void LaunchOpensMainMenuAfterOneSecond()
	{
		Commands.Open(0);
		// Reads the buffer directly, not through Run, because this line is printed during Open
		// itself.
		Assert.Contains("Ad: ad networks loaded", output.ToString());
		// Still Splash at 0.9 s and MainMenu at 1.0 s, which places the switch at the one-second
		// mark.
		Run("wait 0.9");
		Assert.Equal("Splash", Engine.SceneName);
		Run("wait 0.1");
		Assert.Equal("MainMenu", Engine.SceneName);
	}

	[Fact]
	public void FirstRunStoresOneUnlockedLevel()
	{
		// PlayerPrefs was emptied in the constructor, so the menu stores 1. The second open, with
		// 4 already stored, must keep the 4.
		Commands.Open(1);
		Assert.Equal(1, Unlocked);
		PlayerPrefs.SetInt(StaticVariables.LevelsPrefs, 4);
		Commands.Open(1);
		Assert.Equal(4, Unlocked);
	}

	[Fact]
	public void PlayOpensLevelSelection()
	{
		Commands.Open(1);
		// The tap shows Loading and plays the button sound at once. The scene change comes one
		// short wait later.
		string printed = Run("tap PlayGame");
		Assert.Contains("Sound: Button", printed);
		Assert.True(Active("Loading"));
		Run("wait 0.02");
		Assert.Equal("LevelSelection", Engine.SceneName);
	}

	[Fact]
	public void MoreAppsAndRateUsOpenTheirLinks()
	{
		// Writes the prefs file before the menu opens. Each button then prints the link stored
		// under its key.
		File.WriteAllText(PlayerPrefs.FilePath, "MoreAppsLink=https://apps.example\nRateUsLink=https://rate.example\n");
		Commands.Open(1);
		Assert.Contains("Open URL: https://apps.example", Run("tap MoreApps"));
		Assert.Contains("Open URL: https://rate.example", Run("tap RateUs"));
	}

	[Fact]
	public void LevelListHidesTheLocksOfUnlockedLevels()
	{
		// With 3 unlocked, child 0 of each of the 10 level buttons is active only for indices 3 to
		// 9, that is, levels 4 to 10.
		PlayerPrefs.SetInt(StaticVariables.LevelsPrefs, 3);
		Commands.Open(2);
		Transform levels = Obj("Levels").transform;
		for (int i = 0; i < 10; i++)
			Assert.Equal(i >= 3, levels.GetChild(i).GetChild(0).gameObject.activeSelf);
	}

	[Fact]
	public void PickingAnUnlockedLevel()
	{
		// levelId is set at tap time, before the load. Level 3 goes through ControlSelection,
		// while Level 5 goes straight to GamePlay.
		PlayerPrefs.SetInt(StaticVariables.LevelsPrefs, 5);
		Commands.Open(2);
		Run("tap Level3");
		Assert.True(Active("Loading"));
		Assert.Equal(3, StaticVariables.levelId);
		Run("wait 0.02");
		Assert.Equal("ControlSelection", Engine.SceneName);
		Commands.Open(2);
		Run("tap Level5", "wait 0.02");
		Assert.Equal("GamePlay", Engine.SceneName);
		Assert.Equal(5, StaticVariables.levelId);
	}

	[Fact]
	public void BackFromLevelListOpensMainMenu()
	{
		Commands.Open(2);
		Run("tap BackButtonFunc", "wait 0.02");
		Assert.Equal("MainMenu", Engine.SceneName);
	}

	[Fact]
	public void ControlChoiceOpensGamePlay()
	{
		Commands.Open(3);
		// The steering choice sets controllercounter to 2 and mobcontroller sets it to 1. GamePlay
		// opens between 0.4 s and 0.5 s after the tap, and backbtn returns to the level list.
		Run("tap steering", "wait 0.4");
		Assert.Equal(2, StaticVariables.controllercounter);
		Assert.Equal("ControlSelection", Engine.SceneName);
		Run("wait 0.1");
		Assert.Equal("GamePlay", Engine.SceneName);
		Commands.Open(3);
		Run("tap mobcontroller");
		Assert.Equal(1, StaticVariables.controllercounter);
		Commands.Open(3);
		Run("tap backbtn", "wait 0.02");
		Assert.Equal("LevelSelection", Engine.SceneName);
	}

	/// <summary>
	/// Each row gives the level id, vehicle, PlayerPositions index, camera distance and height,
	/// objective text and countdown start. Spawn -1 marks the train level. Camera values follow the
	/// vehicle: Tank 12.86/1.9, Jeep 7.89/2.79, ArmyTruck 17/6.3, Train 10/5. Level 10 uses spawn
	/// 9; index 8 is taken by level 9's second stage.
	/// </summary>
	[Theory]
	[InlineData(1, "Tank", 0, 12.86f, 1.9f, "Load Tank On Truck!", "01:40")]
	[InlineData(2, "ArmyTruck", 1, 17f, 6.3f, "Take Truck To Other Army Base!", "02:20")]
	[InlineData(3, "Tank", 2, 12.86f, 1.9f, "Unload Tank And Park!", "01:40")]
	[InlineData(4, "Jeep", 3, 7.89f, 2.79f, "Drive Jeep And Load It On Train!", "01:40")]
	[InlineData(5, "Train", -1, 10f, 5f, "Drive Train To Other Army Base!", "02:00")]
	[InlineData(6, "Jeep", 4, 7.89f, 2.79f, "Unload Jeep And Park!", "01:40")]
	[InlineData(7, "Tank", 5, 12.86f, 1.9f, "Load Tank On Truck!", "01:40")]
	[InlineData(8, "ArmyTruck", 6, 17f, 6.3f, "Take Truck To Other Army Base!", "01:40")]
	[InlineData(9, "Jeep", 7, 7.89f, 2.79f, "Unload Jeep And Park!", "01:40")]
	[InlineData(10, "Tank", 9, 12.86f, 1.9f, "Drive Tank And Load It On Train!", "03:00")]
	public void LevelStart(int id, string vehicle, int spawn, float distance, float height, string text, string time)
	{
		Level(id);
		// Level objects are numbered from zero, so id 1 activates "levels0".
		Assert.True(Active("levels" + (id - 1)));
		Assert.True(Active(vehicle));
		if (spawn >= 0)
			Near(Obj("PlayerPositions" + spawn).transform.position, Obj(vehicle).transform.position);
		// Only the train level, spawn -1, has Main Camera off. There TrainCamera follows instead,
		// as CamerasFollowTheirPivots checks.
		Assert.Equal(spawn >= 0, Get<Camera>("Main Camera").enabled);
		Assert.Equal(distance, Follow.distance);
		Assert.Equal(height, Follow.FirstHeightVal);
		Assert.True(Active("ObjectiveScreen"));
		Assert.Equal(text, Text("ObjectiveText"));
		Assert.Equal(time, Text("TimeText"));
	}

	[Fact]
	public void ObjectiveScreenClosesAndOpensAgain()
	{
		// Reopening level 7's objective shows different text from its start text in LevelStart.
		// The expected string, double space included, must match exactly.
		Level(7, "tap OkClickListener");
		Assert.False(Active("ObjectiveScreen"));
		Run("tap ObjectiveCheck");
		Assert.True(Active("ObjectiveScreen"));
		Assert.Equal("Unload Tank And  Jeep On Truck!", Text("ObjectiveText"));
	}

	[Fact]
	public void OpenScreensFreezeTheGame()
	{
		// Gas is held down first, so the test can check that opening a screen also releases held
		// buttons.
		Level(1, "tap OkClickListener", "wait 0.02", "down Gas", "wait 0.1");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Active("Controls") && Active("PauseButton") && Follow.enabled && Get<AudioSource>("Tank").enabled);
		// An open screen sets timeScale to 0 and clears pressing on both input components of Gas.
		// It also hides the controls and pause button and stops both the camera follow and the
		// vehicle audio. OK reverses all of this.
		Run("tap ObjectiveCheck", "wait 0.02");
		Assert.Equal(0, Time.timeScale);
		Assert.False(Get<RCCUIController>("Gas").pressing || Get<PointerHandler>("Gas").pressing);
		Assert.False(Active("Controls") || Active("PauseButton") || Follow.enabled || Get<AudioSource>("Tank").enabled);
		Run("tap OkClickListener", "wait 0.02");
		Assert.True(Active("Controls") && Follow.enabled && Get<AudioSource>("Tank").enabled);
		// On the train level, OK restores TrainControls and the train's audio instead of the car
		// controls.
		Level(5, "tap OkClickListener", "wait 0.02");
		Assert.True(Active("TrainControls") && Get<AudioSource>("Train").enabled);
		Assert.False(Active("Controls"));
	}

	[Fact]
	public void CountdownShowsTheTimeAndFailsAtZero()
	{
		// The countdown starts at 100 s. After 1.5 s, 98.5 s remain and the display shows 01:38,
		// so part seconds are dropped. The next two waits place the fail screen between 99.5 s and
		// 101.6 s after OK.
		Level(1, "tap OkClickListener", "wait 1.5");
		Assert.Equal("01:38", Text("TimeText"));
		ShownBetween("ObjectiveFail", "wait 98", "wait 2.1");
	}

	[Fact]
	public void ControlChoiceInALevel()
	{
		// settingpressed opens the control screen. Each choice sets controllercounter, switches
		// the tank's steeringWheelControl and closes the screen.
		Level(1, "tap OkClickListener", "tap settingpressed");
		Assert.True(Active("ControlScreen"));
		Run("tap SteerControls");
		Assert.Equal(2, StaticVariables.controllercounter);
		Assert.True(Get<RCCCarControllerV2>("Tank").steeringWheelControl);
		Assert.False(Active("ControlScreen"));
		Run("tap settingpressed", "tap ButtonSControl");
		Assert.Equal(1, StaticVariables.controllercounter);
		Assert.False(Get<RCCCarControllerV2>("Tank").steeringWheelControl);
	}

	[Fact]
	public void PauseMenu()
	{
		Level(1, "tap OkClickListener", "tap PausePressed");
		Assert.True(Active("PauseScreen"));
		Assert.Equal(0, Time.timeScale);
		Run("tap ResumePressed");
		Assert.False(Active("PauseScreen"));
		Assert.Equal(1, Time.timeScale);
		// After the restart, the captured reference compares equal to null while Instance is set
		// again and the objective screen is back, so the level was reloaded.
		GameManager before = GameManager.Instance;
		// Set by hand to check that the restart clears it. Level 10's train stage sets it in play,
		// as ParkingOneChangesTheStage shows.
		StaticVariables.ConditionChangedNeed = true;
		Assert.Contains("Ad: Unity Ads video shown", Run("tap RestartPressed", "wait 0.04"));
		Assert.False(StaticVariables.ConditionChangedNeed);
		Assert.True(before == null && GameManager.Instance != null && Active("ObjectiveScreen"));
		// Restarting from the fail screen and tapping Next each print an interstitial. Next goes
		// to the level list; Main Menu is checked from a freshly opened level.
		Assert.Contains("Ad: AdMob interstitial shown", Run("tap LevelFailRestartPressed", "wait 0.02"));
		Assert.Equal("GamePlay", Engine.SceneName);
		Assert.Contains("Ad: AdMob interstitial shown", Run("tap NextPressed", "wait 0.02"));
		Assert.Equal("LevelSelection", Engine.SceneName);
		Level(1);
		Assert.Contains("Ad: Chartboost interstitial shown", Run("tap MainMenuPressed", "wait 0.02"));
		Assert.Equal("MainMenu", Engine.SceneName);
	}

	[Fact]
	public void ParkingShowsSuccessAndUnlocksTheNextLevel()
	{
		PlayerPrefs.SetInt(StaticVariables.LevelsPrefs, 1);
		// Unlocked starts at 1, so the save after success must make it 2. Success appears between
		// 0.9 s and 1.1 s after entering Parking.
		Level(1, "tap OkClickListener", "enter Tank Parking");
		ShownBetween("ObjectiveSuccess", "wait 0.9", "wait 0.2");
		Assert.Equal(2, Unlocked);
	}

	[Fact]
	public void StoppingInADesZoneShowsSuccess()
	{
		// Time in the zone adds up across separate stays. 2.9 s is not enough, but 2.9 + 0.2 = 3.1
		// s is, and success follows within 1.1 s.
		Level(5, "tap OkClickListener", "stay Train Des 2.9", "wait 1.2");
		Assert.False(Active("ObjectiveSuccess"));
		Run("stay Train Des 0.2", "wait 1.1");
		Assert.True(Active("ObjectiveSuccess"));
	}

	[Fact]
	public void ParkingOneChangesTheStage()
	{
		// Entering ParkingOne ends level 7's tank stage. The tank controller, pivot and markers
		// turn off, and the jeep moves to PlayerPositions5 with the jeep's camera distance. The
		// objective screen reopens with the next stage's text.
		Level(7, "tap OkClickListener", "enter Tank ParkingOne");
		Assert.Equal("Now Load Jeep On Truck", Text("ObjectiveText"));
		Assert.True(Active("ObjectiveScreen") && Active("Jeep") && Active("PivotJeep") && Active("ArrowArray1"));
		Assert.False(Get<RCCCarControllerV2>("Tank").enabled || Active("PivotTank") || Active("ParkingArray0") || Active("ArrowArray0"));
		Near(Obj("PlayerPositions5").transform.position, Obj("Jeep").transform.position);
		Assert.Equal(7.89f, Follow.distance);

		// Level 9 swaps the other way: the tank goes to PlayerPositions8 with the tank's camera
		// height of 1.9.
		Level(9, "tap OkClickListener", "enter Jeep ParkingOne");
		Assert.Equal("Now Unload Tank And Park!", Text("ObjectiveText"));
		Assert.True(Active("Tank") && Active("PivotTank") && Active("ParkingArray3"));
		Assert.False(Get<RCCCarControllerV2>("Jeep").enabled || Active("PivotJeep") || Active("ParkingArray2") || Active("ArrowArray1"));
		Near(Obj("PlayerPositions8").transform.position, Obj("Tank").transform.position);
		Assert.Equal(1.9f, Follow.FirstHeightVal);

		// Level 10 hands over to the train. Main Camera turns off and ConditionChangedNeed is set,
		// and after OK the train controls replace the car controls.
		Level(10, "tap OkClickListener", "enter Tank ParkingOne");
		Assert.Equal("Take Train To Other Army Base!", Text("ObjectiveText"));
		Assert.True(Active("Train") && Active("ObjectsToShow6") && StaticVariables.ConditionChangedNeed);
		Assert.False(Active("Tank") || Get<Camera>("Main Camera").enabled);
		Run("tap OkClickListener", "wait 0.02");
		Assert.True(Active("TrainControls"));
		Assert.False(Active("Controls"));
	}

	[Fact]
	public void Level10TrainUnloadsTheTankAtTheOtherBase()
	{
		PlayerPrefs.SetInt(StaticVariables.LevelsPrefs, 10);
		// Staying 3.5 s in Des unloads the tank at TankPosition, reopens the objective and clears
		// ConditionChangedNeed, without showing success. Success comes after parking the tank, and
		// the count stays at 10.
		Level(10, "tap OkClickListener", "enter Tank ParkingOne", "tap OkClickListener", "stay Train Des 3.5", "wait 1");
		Assert.Equal("Unload Tank And Park!", Text("ObjectiveText"));
		Assert.True(Active("ObjectiveScreen") && Active("Tank") && Active("ObjectsToShow7") && Active("ObjectsToShow8"));
		Assert.False(Active("Train") || Active("ParkingArray4") || Active("ObjectiveSuccess") || StaticVariables.ConditionChangedNeed);
		Near(Obj("TankPosition").transform.position, Obj("Tank").transform.position);
		Run("tap OkClickListener", "wait 0.02");
		// Atan2(x, z) in degrees gives the yaw measured from +z toward +x. For example, an offset
		// of (1,0,1) gives 45. The tolerance is 1 degree.
		Vector3 toTarget = Obj("ArrowTarget10").transform.position - Obj("Arrow").transform.position;
		Assert.Equal(Math.Atan2(toTarget.x, toTarget.z) * 180 / Math.PI, Obj("Arrow").transform.eulerAngles.y, 1);
		Run("enter Tank Parking", "wait 1.1");
		Assert.True(Active("ObjectiveSuccess"));
		Assert.Equal(10, Unlocked);
	}

	[Fact]
	public void CrashesSetAFireAndFail()
	{
		// Entering End prints a vibration and spawns Fire(Clone) at TankPOS. The fail screen
		// follows between 1.4 s and 1.6 s.
		Assert.Contains("The device vibrates", Level(1, "tap OkClickListener", "enter Tank End"));
		Near(Obj("TankPOS").transform.position, Obj("Fire(Clone)").transform.position);
		ShownBetween("ObjectiveFail", "wait 1.4", "wait 0.2");

		// For the train, both End and the fire sit 3 units above TrainPOS, and the fail screen
		// waits between 3.9 s and 4.1 s.
		Assert.Contains("The device vibrates", Level(5, "tap OkClickListener", "hit Train End"));
		Vector3 above = Obj("TrainPOS").transform.position + new Vector3(0, 3, 0);
		Near(above, Obj("End").transform.position);
		Near(above, Obj("Fire(Clone)").transform.position);
		ShownBetween("ObjectiveFail", "wait 3.9", "wait 0.2");
	}

	[Fact]
	public void TrainCameraTakesItsThreePlacesInTurn()
	{
		Level(5, "tap OkClickListener");
		// The camera starts at place 0 and each tap moves to the next place, wrapping from 2 back
		// to 0. Only the current place carries the Pivot tag.
		foreach (int place in new[] { 1, 2, 0 }) {
			Run("tap ChangeCameraTrain");
			Assert.Equal("CamtrainPos" + place, Get<SmoothFollowCS>("TrainCamera").target.name);
			Assert.Equal(new[] { "CamtrainPos" + place }, GameObject.FindGameObjectsWithTag("Pivot").Select(g => g.name));
		}
	}

	[Fact]
	public void CamerasFollowTheirPivots()
	{
		// After 3 s the camera sits 12.86 units from the pivot horizontally, to 2 decimals, and
		// 1.9 above it. Retagging the pivot must not make the follow throw.
		Level(1, "tap OkClickListener", "wait 3");
		Vector3 pivot = Obj("PivotTank").transform.position, camera = Obj("Main Camera").transform.position;
		Assert.Equal(12.86f, Flat(pivot, camera), 2);
		Assert.Equal(pivot.y + 1.9f, camera.y, 1);
		Assert.DoesNotContain("Exception", Run("set PivotTank Transform tag Untagged", "wait 0.02"));
		Level(5, "tap OkClickListener", "wait 3");
		Assert.Equal(10f, Flat(Obj("CamtrainPos0").transform.position, Obj("TrainCamera").transform.position), 2);
	}

	[Fact]
	public void DrivingButtonsAndTankWheels()
	{
		// Gas input ramps about 3 per second: 0.3 after 0.1 s held, 1 after 0.4 s, and back to 0.7
		// 0.1 s after release. Release also disables wheel and chain animation. Brake gives speed
		// -1 and reverses the chain rate, and letting go returns the speed to 0.
		Level(1, "tap OkClickListener", "wait 0.02", "down Gas", "wait 0.1");
		Assert.Equal(0.3f, Get<RCCUIController>("Gas").input, 2);
		Run("wait 0.3");
		Assert.Equal(1f, Get<RCCUIController>("Gas").input);
		Assert.Equal(1f, Get<WheelRotate>("Wheel0").Speed);
		Assert.NotEqual(0f, Obj("Wheel0").transform.eulerAngles.x);
		Assert.True(Get<Renderer>("Chain1").materials[0].offsets["_MainTex"].x > 0);
		Run("up Gas", "wait 0.1");
		Assert.Equal(0.7f, Get<RCCUIController>("Gas").input, 2);
		Assert.False(Get<WheelRotate>("Wheel0").enabled || Get<AnimateTexture>("Chain0").enabled);
		Run("down Brake", "wait 0.02");
		Assert.Equal(-1f, Get<WheelRotate>("Wheel1").Speed);
		Assert.Equal(-1f, Get<AnimateTexture>("Chain0").uvAnimationRate.x);
		Run("up Brake", "wait 0.02");
		Assert.Equal(0f, Get<WheelRotate>("Wheel1").Speed);
	}

	[Fact]
	public void UpButtonHoldsTheBrakes()
	{
		// Holding Up sets breakCHeck on both brake wheels, and releasing clears both.
		Level(1, "tap OkClickListener", "wait 0.02", "down Up");
		Assert.True(Get<Drive_Wheel>("BrakeWheel0").breakCHeck && Get<Drive_Wheel>("BrakeWheel1").breakCHeck);
		Run("up Up");
		Assert.False(Get<Drive_Wheel>("BrakeWheel0").breakCHeck || Get<Drive_Wheel>("BrakeWheel1").breakCHeck);
	}

	[Fact]
	public void DashboardShowsRpmSpeedAndGear()
	{
		// RPM and KMH round to whole numbers (1234.4 gives 1234, 56.6 gives 57). The gear shows
		// one higher (2 gives "3"), and GearLabelShowsRBelowZero covers negatives.
		Level(1, "tap OkClickListener", "set Dashboard RCCDashboardInputs RPM 1234.4",
			"set Dashboard RCCDashboardInputs KMH 56.6", "set Dashboard RCCDashboardInputs Gear 2", "wait 0.02");
		Assert.Equal(new[] { "1234", "57", "3" }, new[] { Text("RPM"), Text("KMH"), Text("Gear") });
	}

	[Fact]
	public void TrainThrottleSetsVolumeAndSlowDownHint()
	{
		// A slider value of 0.75 sets the train volume to 0.5. The SlowDown hint needs the train
		// moved to z 350 and the throttle on; a throttle of 0 hides it again.
		Level(5, "tap OkClickListener", "set TrainSlider Slider value 0.75", "wait 0.02");
		Assert.Equal(0.5f, Get<AudioSource>("Train").volume, 3);
		Assert.False(Active("SlowDown"));
		Run("move Train 0 0 350", "wait 0.02");
		Assert.True(Active("SlowDown"));
		Run("set TrainSlider Slider value 0", "wait 0.02");
		Assert.False(Active("SlowDown"));
	}

	[Fact]
	public void ArrowFacesTheLevelTarget()
	{
		// Level 5, the train, is left out. On every other level, the arrow points at
		// ArrowTarget(id-1) after one short wait, even with the objective screen still open.
		foreach (int id in new[] { 1, 2, 3, 4, 6, 7, 8, 9, 10 }) {
			Level(id, "wait 0.02");
			Vector3 toTarget = Obj("ArrowTarget" + (id - 1)).transform.position - Obj("Arrow").transform.position;
			Assert.Equal(Math.Atan2(toTarget.x, toTarget.z) * 180 / Math.PI, Obj("Arrow").transform.eulerAngles.y, 1);
		}
	}

	[Fact]
	public void ButtonAndHornSounds()
	{
		Commands.Open(1);
		Assert.Contains("Sound: Button", Run("tap ButtonSound"));
		Assert.Contains("Sound: Horn", Run("tap HornSound"));
	}

	[Fact]
	public void HingeBreaksAndScrollMovesTheCamera()
	{
		// The gate's hinge survives a 20 degree turn and breaks at 40. Scroll 1 for 0.02 s moves
		// the camera 3 units forward. Scroll -1 for 0.04 s moves it 6 back, ending 3 behind the
		// start, and scroll 0 stops it.
		Level(1, "turn Gate 0 0 20", "wait 0.02");
		Assert.NotNull(Get<HingeJoint>("Gate"));
		Run("turn Gate 0 0 40", "wait 0.02");
		Assert.Null(Get<HingeJoint>("Gate"));
		Vector3 start = Obj("Main Camera").transform.position, forward = Obj("Main Camera").transform.forward;
		Run("scroll 1", "wait 0.02");
		Near(start + forward * 3, Obj("Main Camera").transform.position);
		Run("scroll -1", "wait 0.04", "scroll 0");
		Near(start - forward * 3, Obj("Main Camera").transform.position);
	}

	[Fact]
	public void Level7TankFallsSilentOnceTheJeepIsOut()
	{
		// Once the jeep stage starts, the tank's audio and both chain animations stay off, even
		// though Gas was held.
		Level(7, "tap OkClickListener", "wait 0.02", "down Gas", "wait 0.1", "enter Tank ParkingOne", "wait 0.02", "tap OkClickListener", "wait 0.04");
		Assert.False(Get<AudioSource>("Tank").enabled);
		Assert.False(Get<AnimateTexture>("Chain0").enabled || Get<AnimateTexture>("Chain1").enabled);
	}

	[Fact]
	public void LockedLevelDoesNothing()
	{
		// Level 2 is locked with only 1 unlocked. The tap shows no Loading and levelId keeps the
		// constructor's 1.
		PlayerPrefs.SetInt(StaticVariables.LevelsPrefs, 1);
		Commands.Open(2);
		Run("tap Level2", "wait 0.1");
		Assert.Equal("LevelSelection", Engine.SceneName);
		Assert.False(Active("Loading"));
		Assert.Equal(1, StaticVariables.levelId);
	}

	[Fact]
	public void ReplayedLevelAndLevel10UnlockNothing()
	{
		// Success still shows on a replayed level, but the saved count stays: 3 after level 1, and
		// 10 after level 10.
		PlayerPrefs.SetInt(StaticVariables.LevelsPrefs, 3);
		Level(1, "tap OkClickListener", "enter Tank Parking", "wait 1.1");
		Assert.True(Active("ObjectiveSuccess"));
		Assert.Equal(3, Unlocked);
		PlayerPrefs.SetInt(StaticVariables.LevelsPrefs, 10);
		Level(10, "tap OkClickListener", "enter Tank Parking", "wait 1.1");
		Assert.True(Active("ObjectiveSuccess"));
		Assert.Equal(10, Unlocked);
	}

	[Fact]
	public void DesAndParkingTwoShareOneTimer()
	{
		// Des and ParkingTwo add to the same timer: 2 s + 1.1 s is enough for success.
		Level(1, "tap OkClickListener", "stay Tank Des 2", "stay Tank ParkingTwo 1.1", "wait 1.1");
		Assert.True(Active("ObjectiveSuccess"));
	}

	[Fact]
	public void GearLabelShowsRBelowZero()
	{
		Level(1, "tap OkClickListener", "set Dashboard RCCDashboardInputs Gear -1", "wait 0.02");
		Assert.Equal("R", Text("Gear"));
		Run("set Dashboard RCCDashboardInputs Gear 0", "wait 0.02");
		Assert.Equal("1", Text("Gear"));
	}

	[Fact]
	public void SlowDownHintKeepsItsStateBelowThreshold()
	{
		// The hint keeps its last state at throttles of 0.2 and 0.3. It stays shown when coming
		// down from 0.3 and stays hidden when coming up from 0.
		Level(5, "tap OkClickListener", "move Train 0 0 350", "set TrainSlider Slider value 0.3", "wait 0.02");
		Assert.True(Active("SlowDown"));
		Run("set TrainSlider Slider value 0.2", "wait 0.02");
		Assert.True(Active("SlowDown"));
		Run("set TrainSlider Slider value 0", "wait 0.02", "set TrainSlider Slider value 0.2", "wait 0.02");
		Assert.False(Active("SlowDown"));
	}

	[Fact]
	public void CountdownStopsWhileAScreenIsOpen()
	{
		// The countdown does not run while the objective screen is open, so 2 s before OK still
		// shows 01:40. 0.5 s after OK shows 01:39, and the pause and control screens each hold it
		// there.
		Level(1, "wait 2");
		Assert.Equal("01:40", Text("TimeText"));
		Run("tap OkClickListener", "wait 0.5", "tap PausePressed", "wait 2");
		Assert.Equal("01:39", Text("TimeText"));
		Run("tap ResumePressed", "tap settingpressed", "wait 2");
		Assert.Equal("01:39", Text("TimeText"));
	}
}
