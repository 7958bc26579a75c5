/*
 * Sets up the active level from StaticVariables.levelId when the scene starts, and handles the
 * in-level UI buttons. Start turns on the level object and calls timerCheck. For that level,
 * timerCheck turns on the vehicle, moves it to a spawn marker, sets the follow-camera distance and
 * height, and fills in the objective text while the objective screen is shown. The control-scheme
 * buttons write StaticVariables.controllercounter before calling mainscript.ControlChange, which
 * reads it to switch steering-wheel input on the active vehicles. ChangeCameraTrain cycles the
 * train camera through a set of marker objects.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic; // Required when Using Lists
using UnityEngine.UI;
public class GameManager : MonoBehaviour
{

	/// <summary>
	/// Cached by the Instance getter after the first lookup.
	/// </summary>
	private static GameManager instance;
	public GameObject ObjectiveSucessFullScreen;
	public GameObject loadingIMg;
	public GameObject ObjectiveScreen;
	public GameObject Tank;
	public GameObject ArmyTruck;
	public GameObject Jeep;
	public GameObject Train;
	public GameObject objectiveFailScreen;
	public GameObject FirePrefab;
	private bool GeneralControls = true;
	public GameObject TankPosition;
	public GameObject ControlScreen;
	public GameObject[] levels;
	/// <summary>
	/// Train camera targets; ChangeCameraTrain only ever selects index 0, 1 or 2.
	/// </summary>
	public GameObject[] CamtrainPos;
	/// <summary>
	/// Spawn markers indexed by level: levels 1-4 use index levelId-1 (0-3), levels 6-9 use
	/// levelId-2 (4-7), and level 10 uses index 9; level 5 reads no entry here.
	/// </summary>
	public GameObject[] PlayerPositions;
	/// <summary>
	/// timerCheck turns on index 0 in level 2, index 1 in level 5, and indexes 2 and 3 in level 8.
	/// </summary>
	public GameObject[] ObjectsToShow;
	public GameObject[] Pivot;
    public GameObject[] ParkingArray;
    public GameObject[] ArrowArray;

    public Text textObj;
	public Terrain terrainGameObject;
    public Camera TrainCamera;
    public Camera MainCamera;

	public MainScript mainscript;
	/// <summary>
	/// Index of the selected train-camera marker, kept in the range 0-2.
	/// </summary>
	int cameraChangeCount;
	public static GameManager Instance
	{
		get {
			// Looks up the object named "Script" on first access; if that object is missing, Find
			// returns null and the GetComponent call throws.
			if (instance == null)
				instance = GameObject.Find ("Script").GetComponent<GameManager> ();
			
			return instance;
		}
	}

	// Use this for initialization
	void Start ()
	{
        Time.timeScale = 1;

        // levelId is 1-based, so level 1 turns on levels[0]; a levelId outside 1..levels.Length
        // throws here, before timerCheck runs.
        levels [StaticVariables.levelId - 1].SetActive (true);
		timerCheck ();

	}

	public void ButtonSControl ()
	{
        AudioScript.Instance.ButtonSound ();
        // ControlChange turns steering-wheel control off for active vehicles when it reads 1 and
        // on when it reads 2.
        StaticVariables.controllercounter = 1;
		mainscript.ControlChange ();
		ControlScreen.SetActive (false);
	}

	public void SteerControls ()
	{
        AudioScript.Instance.ButtonSound ();
        StaticVariables.controllercounter = 2;
		mainscript.ControlChange ();
		ControlScreen.SetActive (false);
	}

	public void settingpressed ()
	{
        AudioScript.Instance.ButtonSound ();
        ControlScreen.SetActive (true);
	}

	public void ChangeCameraTrain ()
	{

		StaticVariables.PivotChange = true;
		// The increment comes before the wrap, so calls step 0→1→2→0: from 2 the count reaches 3
		// and is reset, which selects CamtrainPos[0].
		cameraChangeCount++;
		if (cameraChangeCount == 3) {
			cameraChangeCount = 0;
		}
		for (int i = 0; i < CamtrainPos.Length; i++) {
			if (i == cameraChangeCount) {
				// Only the selected marker carries the "Pivot" tag; every other marker is reset to
				// "Untagged" in the same pass, so at most one marker holds the tag.
				CamtrainPos [i].transform.tag = "Pivot";
				TrainCamera.GetComponent<SmoothFollowCS> ().target = CamtrainPos [i].transform;
			} else {
				CamtrainPos [i].transform.tag = "Untagged";
			}

		}
	}

	public void ObjectiveCheck ()
	{
        AudioScript.Instance.ButtonSound ();
        ObjectiveScreen.SetActive (true);

		// Only rewrites the text on the objective screen it has just turned on; a level outside
		// 1-10 leaves the previous text in place.
		switch (StaticVariables.levelId) {
		case 1:
			textObj.text = "Load Tank On Truck!";
			break;
		case 2:
			textObj.text = "Take Truck To Other Army Base!";
			break;
		case 3:
			textObj.text = "Unload Tank And Park!";
			break;
		case 4:
			textObj.text = "Drive Jeep And Load It On Train!";
			break;
		case 5:
			textObj.text = "Drive Train To Other Army Base!";
			break;
		case 6:
			textObj.text = "Unload Jeep And Park!";
			break;
		case 7:
			textObj.text = "Unload Tank And  Jeep On Truck!";
			break;
		case 8:
			textObj.text = "Take Truck To Other Army Base!";
			break;
		case 9:
			textObj.text = "Unload Jeep And Tank!";
			break;
		case 10:
			textObj.text = "Drive Tank And Load It On Train , Take Train To Other Army Base!";
			break;

		}
	}

	public void timerCheck ()
	{
		// MainScript's Update freezes time and hides the driving controls while this screen is
		// active, so the level does not start until the screen is closed.
		ObjectiveScreen.SetActive (true);

		switch (StaticVariables.levelId) {
		case 1:
			// Every case except level 5 puts the terrain on the Default layer; level 5 leaves the
			// terrain layer as it is in the scene.
			terrainGameObject.gameObject.layer = LayerMask.NameToLayer ("Default");
			Tank.SetActive (true);
			Tank.transform.position = PlayerPositions [StaticVariables.levelId - 1].transform.position;
			Tank.transform.rotation = PlayerPositions [StaticVariables.levelId - 1].transform.rotation;
			// Tank camera values, reused by levels 3, 7 and 10; the truck uses 17 and 6.3, and the
			// jeep uses 7.89 and 2.79.
			MainCamera.GetComponent<SmoothFollowOld>().distance = 12.86f;
			MainCamera.GetComponent<SmoothFollowOld>().FirstHeightVal = 1.9f;
			textObj.text = "Load Tank On Truck!";
			break;
		case 2:
			terrainGameObject.gameObject.layer = LayerMask.NameToLayer ("Default");
			ArmyTruck.SetActive (true);
			ObjectsToShow [0].SetActive (true);
			ArmyTruck.transform.position = PlayerPositions [StaticVariables.levelId - 1].transform.position;
			ArmyTruck.transform.rotation = PlayerPositions [StaticVariables.levelId - 1].transform.rotation;
			MainCamera.GetComponent<SmoothFollowOld>().distance = 17f;
			MainCamera.GetComponent<SmoothFollowOld>().FirstHeightVal = 6.3f;
			textObj.text = "Take Truck To Other Army Base!";
			break;
		case 3:
			terrainGameObject.gameObject.layer = LayerMask.NameToLayer ("Default");
			Tank.SetActive (true);
			Tank.transform.position = PlayerPositions [StaticVariables.levelId - 1].transform.position;
			Tank.transform.rotation = PlayerPositions [StaticVariables.levelId - 1].transform.rotation;
			MainCamera.GetComponent<SmoothFollowOld>().distance = 12.86f;
			MainCamera.GetComponent<SmoothFollowOld>().FirstHeightVal = 1.9f;
			textObj.text = "Unload Tank And Park!";
			break;
		case 4:
			terrainGameObject.gameObject.layer = LayerMask.NameToLayer ("Default");
			Jeep.SetActive (true);
			Jeep.transform.position = PlayerPositions [StaticVariables.levelId - 1].transform.position;
			Jeep.transform.rotation = PlayerPositions [StaticVariables.levelId - 1].transform.rotation;
			MainCamera.GetComponent<SmoothFollowOld>().distance = 7.89f;
			MainCamera.GetComponent<SmoothFollowOld>().FirstHeightVal = 2.79f;
			 textObj.text = "Drive Jeep And Load It On Train!";
			break;
		case 5:
			// The train level swaps cameras instead of placing a vehicle: the main camera is
			// turned off, the train camera is turned on, and no PlayerPositions entry is read.
			Train.SetActive (true);
			MainCamera.enabled = false;
			TrainCamera.enabled = true;
			ObjectsToShow [1].SetActive (true);
			textObj.text = "Drive Train To Other Army Base!";
			break;
		case 6:
			terrainGameObject.gameObject.layer = LayerMask.NameToLayer ("Default");
			Jeep.SetActive (true);
			// From level 6 on, the index is levelId-2, so level 6 reads PlayerPositions[4], the
			// slot right after level 4's.
			Jeep.transform.position = PlayerPositions [StaticVariables.levelId - 2].transform.position;
			Jeep.transform.rotation = PlayerPositions [StaticVariables.levelId - 2].transform.rotation;
			MainCamera.GetComponent<SmoothFollowOld>().distance = 7.89f;
			MainCamera.GetComponent<SmoothFollowOld>().FirstHeightVal = 2.79f;
			 textObj.text = "Unload Jeep And Park!";
			break;

		case 7:
			terrainGameObject.gameObject.layer = LayerMask.NameToLayer ("Default");
			Tank.SetActive (true);
			Tank.transform.position = PlayerPositions [StaticVariables.levelId - 2].transform.position;
			Tank.transform.rotation = PlayerPositions [StaticVariables.levelId - 2].transform.rotation;
			MainCamera.GetComponent<SmoothFollowOld>().distance = 12.86f;
			MainCamera.GetComponent<SmoothFollowOld>().FirstHeightVal = 1.9f;
			// Sets the level 7 text on its own terms; ObjectiveCheck uses its own string for the
			// same level.
			textObj.text = "Load Tank On Truck!";
			break;

		case 8:
			terrainGameObject.gameObject.layer = LayerMask.NameToLayer ("Default");
			ArmyTruck.SetActive (true);
			ObjectsToShow [2].SetActive (true);
			ObjectsToShow [3].SetActive (true);
			ArmyTruck.transform.position = PlayerPositions [StaticVariables.levelId - 2].transform.position;
			ArmyTruck.transform.rotation = PlayerPositions [StaticVariables.levelId - 2].transform.rotation;
			MainCamera.GetComponent<SmoothFollowOld>().distance = 17f;
			MainCamera.GetComponent<SmoothFollowOld>().FirstHeightVal = 6.3f;
			textObj.text = "Take Truck To Other Army Base!";
			break;

		case 9:
			terrainGameObject.gameObject.layer = LayerMask.NameToLayer ("Default");
			Jeep.SetActive (true);
			Jeep.transform.position = PlayerPositions [StaticVariables.levelId - 2].transform.position;
			Jeep.transform.rotation = PlayerPositions [StaticVariables.levelId - 2].transform.rotation;
			MainCamera.GetComponent<SmoothFollowOld>().distance = 7.89f;
			MainCamera.GetComponent<SmoothFollowOld>().FirstHeightVal = 2.79f;
			textObj.text = "Unload Jeep And Park!";
			break;

		case 10:
			terrainGameObject.gameObject.layer = LayerMask.NameToLayer ("Default");
			Tank.SetActive (true);
			// Level 10 returns to levelId-1 and reads PlayerPositions[9].
			Tank.transform.position = PlayerPositions [StaticVariables.levelId - 1].transform.position;
			Tank.transform.rotation = PlayerPositions [StaticVariables.levelId - 1].transform.rotation;
			MainCamera.GetComponent<SmoothFollowOld>().distance = 12.86f;
			MainCamera.GetComponent<SmoothFollowOld>().FirstHeightVal = 1.9f;
			textObj.text = "Drive Tank And Load It On Train!";
			break;
		}
	}

	public IEnumerator ObjectiveToDisplay ()
	{
		// Runs as a coroutine; WaitForSeconds counts scaled time, so the wait does not finish
		// while Time.timeScale is 0.
		yield return new WaitForSeconds (0.7f);
		    ObjectiveScreen.SetActive (true);
	}

	public void ObjectiveFailMethod ()
	{
		objectiveFailScreen.SetActive (true);

	}

	public void OkClickListener ()
	{
        AudioScript.Instance.ButtonSound ();
        // Once the objective screen is hidden and no other overlay is open, MainScript's Update
        // restores time and controls on the next frame.
        StaticVariables.ControlsChanged = false;
		ObjectiveScreen.SetActive (false);
	}


	// Update is called once per frame
	void Update ()
	{

	}
}
