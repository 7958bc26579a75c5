/*
 * Reacts to the player vehicle entering or staying in tagged trigger zones and drives level
 * progress through GameManager and StaticVariables. Parking zones lead, after a delay, to the
 * success screen, which can also unlock the next level. ParkingOne switches the active vehicle,
 * the camera distance and the Pivot, ParkingArray and ArrowArray entries according to levelId, so
 * the same tag does different things on each level. End spawns fire and schedules the fail screen.
 * On level 10 the train that has stayed its time in a Des zone while ConditionChangedNeed is set
 * starts ObjectiveChangeCouroutine, which swaps the train back for the tank and clears that flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CollisionManager : MonoBehaviour {

	public GameObject POS;
	bool ParkingHit;
	bool onetime;
	/// <summary>
	/// Seconds the player must spend inside Des or ParkingTwo zones. Both tags share this one
	/// timer, and Start sets it to 3, overriding this initial value of 2.
	/// </summary>
	float timeLeft = 2f;

	// Use this for initialization
	void Start () {
		timeLeft = 3f;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Waits half a second, then swaps the train for the tank at TankPosition, hides
	/// ParkingArray[4] and shows ObjectsToShow 7 and 8.
	/// </summary>
	IEnumerator ObjectiveChangeCouroutine(){
		yield return new WaitForSeconds(0.5f);

		GameManager.Instance.textObj.text = "Unload Tank And Park!";
		GameManager.Instance.ObjectiveScreen.SetActive(true);

		GameManager.Instance.Train.SetActive(false);
		GameManager.Instance.Tank.SetActive(true);
		GameManager.Instance.Tank.transform.position = GameManager.Instance.TankPosition.transform.position;
		GameManager.Instance.Tank.transform.rotation = GameManager.Instance.TankPosition.transform.rotation;

		GameManager.Instance.ParkingArray[4].SetActive(false);
		GameManager.Instance.ObjectsToShow[7].SetActive(true);
		GameManager.Instance.ObjectsToShow[8].SetActive(true);

		// Clearing ConditionChangedNeed undoes the flag that is set when the level 10 train stage
		// starts.
		StaticVariables.ConditionChangedNeed=false;
		StaticVariables.LOOKAT=true;
	}

	//player box collider is on Trigger, so we can get these functions.
	void OnTriggerStay(Collider collision)
	{
		if(collision.gameObject.tag == "Des")
		{
			// Time spent in either zone adds up, because both branches count down the same timer.
			timeLeft -= Time.deltaTime;
		
			if(timeLeft <= 0)
			{
				if(StaticVariables.ConditionChangedNeed)
					StartCoroutine(ObjectiveChangeCouroutine());
				else
					StartCoroutine(ObjectiveSuccessScreen());
			}

		}


		if(collision.gameObject.tag == "ParkingTwo")
		{
			
			timeLeft -= Time.deltaTime;

			if(timeLeft <= 0)
			{
					
				StartCoroutine(ObjectiveSuccessScreen());
				
			}

		}
	
	}


	void OnTriggerEnter(Collider other)
	{
		// Entering a Parking zone counts as success straight away, with only the coroutine's
		// one-second delay before the screen appears.
		if(other.gameObject.tag == "Parking")
		{
			StartCoroutine(ObjectiveSuccessScreen());
			
		}
		if(other.gameObject.tag == "ParkingOne")
		{
		
			// On level 7 the indices work out to PlayerPositions[5] for the jeep spawn. Entry 0 of
			// Pivot, ParkingArray and ArrowArray is hidden and entry 1 is shown.
			if(StaticVariables.levelId == 7)
            {
                GameManager.Instance.textObj.text = "Now Load Jeep On Truck";
                GameManager.Instance.ObjectiveScreen.SetActive(true);
                // Disabling the tank's controller stops it from being driven once the jeep is
                // spawned.
                GameManager.Instance.Tank.GetComponent<RCCCarControllerV2>().enabled = false;
                GameManager.Instance.Jeep.SetActive(true);
                GameManager.Instance.Jeep.transform.position = GameManager.Instance.PlayerPositions[StaticVariables.levelId - 2].transform.position;
                GameManager.Instance.Jeep.transform.rotation = GameManager.Instance.PlayerPositions[StaticVariables.levelId - 2].transform.rotation;
                GameManager.Instance.MainCamera.GetComponent<SmoothFollowOld>().distance = 7.89f;
                GameManager.Instance.MainCamera.GetComponent<SmoothFollowOld>().FirstHeightVal = 2.79f;
                GameManager.Instance.Pivot[StaticVariables.levelId - 7].SetActive(false);
                GameManager.Instance.Pivot[StaticVariables.levelId - 6].SetActive(true);
                GameManager.Instance.ParkingArray[StaticVariables.levelId - 7].SetActive(false);
                GameManager.Instance.ParkingArray[StaticVariables.levelId - 6].SetActive(true);
                GameManager.Instance.ArrowArray[StaticVariables.levelId - 7].SetActive(false);
                GameManager.Instance.ArrowArray[StaticVariables.levelId - 6].SetActive(true);
            }

            // On level 9 the tank spawns at PlayerPositions[8]. Pivot[0] and ArrowArray[0] are
            // switched back on while entry 1 is switched off, and ParkingArray moves from entry 2
            // to entry 3.
            if (StaticVariables.levelId == 9)
            {
                GameManager.Instance.textObj.text = "Now Unload Tank And Park!";
                GameManager.Instance.ObjectiveScreen.SetActive(true);
                GameManager.Instance.Jeep.GetComponent<RCCCarControllerV2>().enabled = false;
                GameManager.Instance.ObjectsToShow[4].SetActive(false);
                GameManager.Instance.Tank.SetActive(true);
                GameManager.Instance.Tank.transform.position = GameManager.Instance.PlayerPositions[StaticVariables.levelId - 1].transform.position;
                GameManager.Instance.Tank.transform.rotation = GameManager.Instance.PlayerPositions[StaticVariables.levelId - 1].transform.rotation;
                GameManager.Instance.MainCamera.GetComponent<SmoothFollowOld>().distance = 12.86f;
                GameManager.Instance.MainCamera.GetComponent<SmoothFollowOld>().FirstHeightVal = 1.9f;
                GameManager.Instance.Pivot[StaticVariables.levelId - 9].SetActive(true);
                GameManager.Instance.Pivot[StaticVariables.levelId - 8].SetActive(false);
                GameManager.Instance.ParkingArray[StaticVariables.levelId - 7].SetActive(false);
                GameManager.Instance.ParkingArray[StaticVariables.levelId - 6].SetActive(true);
                GameManager.Instance.ArrowArray[StaticVariables.levelId - 9].SetActive(true);
                GameManager.Instance.ArrowArray[StaticVariables.levelId - 8].SetActive(false);
            }
            // Level 10 hides the tank and the main camera, turns on the train and sets
            // ConditionChangedNeed to mark the train stage.
            if (StaticVariables.levelId == 10)
            {
                GameManager.Instance.textObj.text = "Take Train To Other Army Base!";
                GameManager.Instance.ObjectiveScreen.SetActive(true);
                GameManager.Instance.ObjectsToShow[5].SetActive(false);
                GameManager.Instance.ObjectsToShow[6].SetActive(true);
                GameManager.Instance.Tank.SetActive(false);
                GameManager.Instance.terrainGameObject.gameObject.layer = LayerMask.NameToLayer(string.Empty);
                GameManager.Instance.MainCamera.GetComponent<Camera>().enabled = false;
                GameManager.Instance.Train.SetActive(true);
                StaticVariables.ConditionChangedNeed=true;
            }
        }
        


		if(other.gameObject.tag == "End")
		{
			
			// Hitting End vibrates the device, spawns FirePrefab at POS and asks GameManager to
			// run ObjectiveFailMethod 1.5 seconds later.
			Handheld.Vibrate();
			Instantiate(GameManager.Instance.FirePrefab , POS.transform.position, Quaternion.identity);
			
			GameManager.Instance.Invoke("ObjectiveFailMethod" ,1.5f);
		}
		
	}

	/// <summary>
	/// Waits one second, then shows the success screen. The unlocked-level count in PlayerPrefs
	/// rises only when the current level is below 10 and equals the stored count.
	/// </summary>
	IEnumerator ObjectiveSuccessScreen(){
		yield return new WaitForSeconds(1f);
		if(StaticVariables.levelId < StaticVariables.MaxLevels) {
			// For example, finishing level 3 with 3 stored saves 4, while replaying level 2 with 3
			// stored leaves the count unchanged. Level 10 never raises it.
			if(StaticVariables.levelId == PlayerPrefs.GetInt(StaticVariables.LevelsPrefs)){
				
				PlayerPrefs.SetInt(StaticVariables.LevelsPrefs ,PlayerPrefs.GetInt(StaticVariables.LevelsPrefs)+1);
			}
		}
		GameManager.Instance.ObjectiveSucessFullScreen.SetActive(true);
	}
}
