/*
 * Shows the level selection screen. It reads the number of unlocked levels from PlayerPrefs,
 * changes the first that many level buttons, and lets a level button proceed only when its number
 * is within that count. A valid choice writes StaticVariables.levelId, shows the loading screen,
 * and starts a coroutine that loads the next scene. Level 5 loads "GamePlay" directly, while every
 * other level goes through "ControlSelection".
 */
using UnityEngine;
using System.Collections;

public class LevelSelectionScript : MonoBehaviour {
	public GameObject Levels;

	bool CallRountine;
	bool BackRoutine;
	/// <summary>
	/// Count of unlocked levels; level n is playable when n &lt;= this value.
	/// </summary>
	int LEVELSUNLOCKED;
	public GameObject LoadingScreen ;
	int levelnumber = 1;
	// Use this for initialization
	void Start () {
		AdNetwork.showAdMob();
		CallRountine = false;
		BackRoutine = false;
		// GetInt returns 0 when the key was never set, which would lock every level;
		// MainMenuScript sets it to 1 if it is missing.
		LEVELSUNLOCKED = PlayerPrefs.GetInt(StaticVariables.LevelsPrefs);
		for (int i = 0; i < Levels.transform.childCount; i++) {
			// For example, with 3 levels unlocked, children 0-2 have their first child hidden and
			// children 3 onward keep it visible.
			if (i < LEVELSUNLOCKED) {
				Levels.transform.GetChild (i).transform.GetChild (0).gameObject.SetActive (false);
			}
		}
	}
	public void BackButtonFunc(){
        print ("hitting backbutton");
        AudioScript.Instance.ButtonSound ();
        LoadingScreen.SetActive (true);
		StartCoroutine (BackButtonRoutine ());
	}
	IEnumerator BackButtonRoutine(){
		// Even a zero wait suspends the coroutine, so the scene load happens after the frame in
		// which the loading screen was turned on.
		yield return new WaitForSeconds (0f);
		Application.LoadLevel ("MainMenu");
	}
	IEnumerator LoadingScreenRoutine (){
		yield return new WaitForSeconds (0f);
		Application.LoadLevel ("ControlSelection");
	}
	IEnumerator LoadingScreenRoutineLevel5 (){
		yield return new WaitForSeconds (0f);
		Application.LoadLevel ("GamePlay");
	}
	public void Level1(){
        AudioScript.Instance.ButtonSound ();
        levelnumber = 1;
		// Example: with LEVELSUNLOCKED at 3, Level1 through Level3 load, while Level4 only plays
		// the button sound.
		if(levelnumber <= LEVELSUNLOCKED){
            LoadingScreen.SetActive (true);
			StaticVariables.levelId = 1;
			StartCoroutine (LoadingScreenRoutine ());
		}
	}
	public void Level2(){
        AudioScript.Instance.ButtonSound ();
        levelnumber = 2;
		if(levelnumber <= LEVELSUNLOCKED){
            LoadingScreen.SetActive (true);
			StaticVariables.levelId = 2;
			StartCoroutine (LoadingScreenRoutine ());
		}
	}
	public void Level3(){
        AudioScript.Instance.ButtonSound ();
        levelnumber = 3;
		if(levelnumber <= LEVELSUNLOCKED){
            LoadingScreen.SetActive (true);
			StaticVariables.levelId = 3;
			StartCoroutine (LoadingScreenRoutine ());
		}
	}
	public void Level4(){
        AudioScript.Instance.ButtonSound ();
        levelnumber = 4;
		if(levelnumber <= LEVELSUNLOCKED){
            LoadingScreen.SetActive (true);
			StaticVariables.levelId = 4;
			StartCoroutine (LoadingScreenRoutine ());
		}
	}
	public void Level5(){
        AudioScript.Instance.ButtonSound ();
        levelnumber = 5;
		if(levelnumber <= LEVELSUNLOCKED){
            LoadingScreen.SetActive (true);
			StaticVariables.levelId = 5;
			// Level 5 skips the control selection scene and goes straight to gameplay.
			StartCoroutine (LoadingScreenRoutineLevel5 ());
		}
	}
	public void Level6(){
        AudioScript.Instance.ButtonSound ();
        levelnumber = 6;
		if(levelnumber <= LEVELSUNLOCKED){
            LoadingScreen.SetActive (true);
			StaticVariables.levelId = 6;
			StartCoroutine (LoadingScreenRoutine ());
		}
	}
	public void Level7(){
		levelnumber = 7;
        AudioScript.Instance.ButtonSound ();
        if(levelnumber <= LEVELSUNLOCKED){
            LoadingScreen.SetActive (true);
			StaticVariables.levelId = 7;
			StartCoroutine (LoadingScreenRoutine ());
		}
	}
	public void Level8(){
		levelnumber = 8;
        AudioScript.Instance.ButtonSound ();
        if(levelnumber <= LEVELSUNLOCKED){
            LoadingScreen.SetActive (true);
			StaticVariables.levelId = 8;
			StartCoroutine (LoadingScreenRoutine ());
		}
	}
	public void Level9(){
		levelnumber = 9;
        AudioScript.Instance.ButtonSound ();
        if(levelnumber <= LEVELSUNLOCKED){
            LoadingScreen.SetActive (true);
			StaticVariables.levelId = 9;
			StartCoroutine (LoadingScreenRoutine ());
		}
	}
	public void Level10(){
		levelnumber = 10;
        AudioScript.Instance.ButtonSound ();
        if(levelnumber <= LEVELSUNLOCKED){
            LoadingScreen.SetActive (true);
			StaticVariables.levelId = 10;
			StartCoroutine (LoadingScreenRoutine ());
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
