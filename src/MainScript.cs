/*
 * Runs the level's countdown and freezes play while any overlay screen is up. Each frame, Update
 * checks the pause, fail, success, objective and control screens. If any is active, it releases
 * the on-screen buttons, mutes the active vehicle, hides the driving UI and sets Time.timeScale to
 * 0; otherwise it restores time and turns back on the controls that belong to the current level.
 * The countdown inherited from ObjectiveClass runs only while no overlay is open, and reaching
 * zero schedules the fail screen once.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainScript : ObjectiveClass
{
	public GameObject PauseScreen;
	public GameObject ObjSuccess;
	public GameObject MainCamera;
	public GameObject Objective;
	public GameObject Controls;
	public GameObject PauseButton;
	public GameObject TrainControls;
	public GameObject SlowDown;
	public GameObject hint;
	public Text TimeText;
	public AudioSource TrainAudioSource;
	public bool isGameEnd;

	public GameObject[] BoolFinder;
	/// <summary>
	/// Clears the press flags on every button in BoolFinder, so a button held when an overlay opens
	/// is not left pressed; each entry must have both RCCUIController and PointerHandler.
	/// </summary>
	public void BoolChanged ()
	{
		foreach (GameObject A in BoolFinder) {
			A.GetComponent<RCCUIController> ().pressing = false;
			A.GetComponent<PointerHandler> ().pressing = false;
			A.GetComponent<PointerHandler> ().BackBool = false;
		}
	}

	public void ControlChange ()
	{
		// Only active vehicles are changed; controllercounter values other than 1 or 2 leave them
		// as they are.
		if (StaticVariables.controllercounter == 2) {
			foreach (GameObject A in Player) {
				if (A.activeInHierarchy) {
					print (StaticVariables.controllercounter);
					A.GetComponent<RCCCarControllerV2> ().steeringWheelControl = true;
				}
			}
		}
		if (StaticVariables.controllercounter == 1) {
			foreach (GameObject A in Player) {
				if (A.activeInHierarchy) {
					A.GetComponent<RCCCarControllerV2> ().steeringWheelControl = false;
				}
			}
		}
	}

	public override void Start ()
	{
		Time.timeScale = 1;
		// Applies the chosen control scheme before base.Start sets targetTime for the level.
		ControlChange ();
		base.Start ();
	}

	// Update is called once per frame
	void Update ()
	{
		if (PauseScreen.activeInHierarchy || ObjFail.activeInHierarchy || ObjSuccess.activeInHierarchy || Objective.activeInHierarchy || GameManager.Instance.ControlScreen.activeInHierarchy) {
			
			BoolChanged ();
			// Steering-wheel input is turned off here and back on in the other branch, but only
			// when scheme 2 is selected.
			if (StaticVariables.controllercounter == 2) {
				foreach (GameObject A in Player) {
					if (A.activeInHierarchy) {
						A.GetComponent<RCCCarControllerV2> ().steeringWheelControl = false;
					}
				}
			}
			// Refreshes audioCollected from the active vehicle on each paused frame before turning
			// its sources off.
			AudioCollectedMethod ();
			if (audioCollected != null) {
				foreach (AudioSource asc in audioCollected) {
					asc.enabled = false;
				}
			}
			TrainAudioSource.enabled = false;
			MainCamera.GetComponent<SmoothFollowOld> ().enabled = false;
			Controls.SetActive (false);
			TrainControls.SetActive (false);
			SlowDown.SetActive (false);
			PauseButton.SetActive (false);
			hint.SetActive (false);
			// Set again on every frame the condition holds, so time stays at 0 until all five
			// screens are closed.
			Time.timeScale = 0;
		} else if (!PauseScreen.activeInHierarchy || !ObjFail.activeInHierarchy || !ObjSuccess.activeInHierarchy || !Objective.activeInHierarchy || !GameManager.Instance.ControlScreen.activeInHierarchy) {
			Time.timeScale = 1;
			if (StaticVariables.controllercounter == 2) {
				foreach (GameObject A in Player) {
					if (A.activeInHierarchy) {
						A.GetComponent<RCCCarControllerV2> ().steeringWheelControl = true;
					}
				}
			}
			if (audioCollected != null) {
				foreach (AudioSource asc in audioCollected) {
					asc.enabled = true;
				}
			}

		    

			// Ground-vehicle levels restore the main follow camera and the driving controls; level
			// 5 turns on the train controls and train audio instead.
			if (StaticVariables.levelId == 1 || StaticVariables.levelId == 2 || StaticVariables.levelId == 3 || StaticVariables.levelId == 4 || StaticVariables.levelId == 6 || StaticVariables.levelId == 8) {
				MainCamera.GetComponent<SmoothFollowOld> ().enabled = true;
				Controls.SetActive (true);
				PauseButton.SetActive (true);
				hint.SetActive (true);
			}


			if (StaticVariables.levelId == 5) {
				TrainAudioSource.enabled = true;
				hint.SetActive (true);
				TrainControls.SetActive (true);
				PauseButton.SetActive (true);
			}


			if (StaticVariables.levelId == 7) {
				MainCamera.GetComponent<SmoothFollowOld> ().enabled = true;
				Controls.SetActive (true);
				
				PauseButton.SetActive (true);
				hint.SetActive (true);
				// In level 7 with Player[2] active, the child audio sources of Player[1] and every
				// "chain"-tagged texture animation are turned off on each frame.
				if (Player [2].activeInHierarchy) {
					foreach (AudioSource s in Player [1].GetComponentsInChildren<AudioSource> ()) {
						s.enabled = false;
					}
					foreach (GameObject chain in GameObject.FindGameObjectsWithTag ("chain")) {
						chain.GetComponent<AnimateTexture> ().enabled = false;
					}
				}
			}

			if (StaticVariables.levelId == 9) {
				MainCamera.GetComponent<SmoothFollowOld> ().enabled = true;
				Controls.SetActive (true);
				
				PauseButton.SetActive (true);
				hint.SetActive (true);
			}


			// Level 10 switches setups on StaticVariables.ConditionChangedNeed: false restores the
			// main camera and driving controls, while true turns off the main camera and shows the
			// train controls and train audio.
			if (StaticVariables.levelId == 10 && StaticVariables.ConditionChangedNeed == false) {
				TrainControls.SetActive (false);
				MainCamera.GetComponent<SmoothFollowOld> ().enabled = true;
				MainCamera.GetComponent<Camera> ().enabled = true;
				
				Controls.SetActive (true);
				
				PauseButton.SetActive (true);
				hint.SetActive (true);
				
			}


			if (StaticVariables.levelId == 10 && StaticVariables.ConditionChangedNeed == true) {
				MainCamera.GetComponent<SmoothFollowOld> ().enabled = false;
				MainCamera.GetComponent<Camera> ().enabled = false;
				MainCamera.GetComponent<Camera> ().enabled = false;
				
				TrainAudioSource.enabled = true;
				TrainControls.SetActive (true);
				
				PauseButton.SetActive (true);
				
				hint.SetActive (true);
				
			}

		}


		// isGameEnd stops the countdown after time runs out, so the fail screen is scheduled only
		// once.
		if (!PauseScreen.activeInHierarchy && !ObjFail.activeInHierarchy && !ObjSuccess.activeInHierarchy && !Objective.activeInHierarchy && !isGameEnd && !GameManager.Instance.ControlScreen.activeInHierarchy) {
			targetTime -= Time.deltaTime;
		}


		TimeText.text = ToHourseMinutesSeconds (targetTime);

		if (targetTime <= 0.0f && !isGameEnd) {
			isGameEnd = true;
			StaticVariables.CheckPointNow = true;
			// Invoke counts scaled time, which is still running because no overlay is open;
			// ShowObjFail then shows the fail screen and sets timeScale to 0.
			Invoke ("ShowObjFail", 1);
		}
	}

	/// <summary>
	/// Formats as minutes:seconds. Example: 125.7 gives secondsValue 5.7 → "05" and 125/60 = 2 →
	/// "02", so the result is "02:05".
	/// </summary>
	string ToHourseMinutesSeconds (float seconds)
	{
		
		float secondsValue = seconds % 60;
		int intSeconds = (int)seconds;

		
		return (ToDualDigit (intSeconds / 60) + ":" + ToDualDigit ((int)secondsValue));
	}

	/// <summary>
	/// Example: 120 gives "02Minutes", and 125 gives "02Min, 05Sec".
	/// </summary>
	string ToMinutesSeconds (float seconds)
	{
		
		float secondsValue = seconds % 60;
		int intSeconds = (int)seconds;
		if (!ToDualDigit ((int)secondsValue).Equals ("00")) {
			return (ToDualDigit (intSeconds / 60) + "Min, " + ToDualDigit ((int)secondsValue) + "Sec");
		} else {
			return (ToDualDigit (intSeconds / 60) + "Minutes");
		}
	}

	/// <summary>
	/// Pads single digits with a leading zero: 7 gives "07", 12 gives "12".
	/// </summary>
	string ToDualDigit (int value)
	{
		if (value < 10) {
			return ("0" + value);
		} else 
			return (string.Empty + value);
	}

	public override void ShowObjFail ()
	{
		base.ShowObjFail ();
	}

	public override void AudioCollectedMethod ()
	{
		base.AudioCollectedMethod ();
	}

	void WaitForSuccess ()
	{
		ObjSuccess.SetActive (true);
	}
}
