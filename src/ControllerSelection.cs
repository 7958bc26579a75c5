/*
 * Lets the player pick steering or joystick control by storing 2 or 1 in
 * StaticVariables.controllercounter. It then shows the loading screen and loads GamePlay after
 * half a second, while the back button loads LevelSelection at once.
 */
using UnityEngine;
using System.Collections;

public class ControllerSelection : MonoBehaviour {

	public GameObject LoadingScreen;

	// Use this for initialization
	void Start () {

		// WaitForSeconds counts scaled time, so setting timeScale to 1 here lets the half-second
		// delay in Loading finish even if time was left paused.
		Time.timeScale = 1f;

	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	IEnumerator Loading ()
	{
	
		yield return new WaitForSeconds(.5f);
		Application.LoadLevel("GamePlay");
		
		
	}
	//select controller steering
	public void steering(){
		AudioScript.Instance.ButtonSound();
		LoadingScreen.SetActive(true);
		StaticVariables.controllercounter = 2 ;
		StartCoroutine(Loading());
		
		
	} 
	//select controller joystick
	public void mobcontroller(){
		AudioScript.Instance.ButtonSound();
		LoadingScreen.SetActive(true);
		StaticVariables.controllercounter = 1 ;
		StartCoroutine(Loading());
		
		
	} 
	//back button
	public void backbtn(){
		LoadingScreen.SetActive(true);
		AudioScript.Instance.ButtonSound();
		
		Application.LoadLevel("LevelSelection");
	}
}
