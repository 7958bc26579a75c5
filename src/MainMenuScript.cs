/*
 * Main menu: on start it resets the time scale, shows a banner ad and makes sure the
 * unlocked-level count exists; its buttons open store links or show the loading image and load
 * level selection.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class MainMenuScript : MonoBehaviour
{
	public GameObject loadingIMg;
	int j;
	bool callRoutine;
	void Start ()
	{	
		Time.timeScale = 1;
		AdNetwork.showAdMob ();
		if (!PlayerPrefs.HasKey (StaticVariables.LevelsPrefs)) {

			// On a first run this stores 1, so level 1 is unlocked in LevelSelectionScript.
			PlayerPrefs.SetInt (StaticVariables.LevelsPrefs, 1);

		}
	}
	public void MoreApps ()
	{
        AudioScript.Instance.ButtonSound ();
        Application.OpenURL (AdNetwork.moreAppsLink ());
	}
	public void RateUs ()
	{
        AudioScript.Instance.ButtonSound ();
        Application.OpenURL (AdNetwork.rateUsLink ());
	}
	// Update is called once per frame
	void Update ()
	{
		if (callRoutine) {
	
		}
	}

	IEnumerator Loading ()
	{
		yield return new WaitForSeconds (0);
		{
			Application.LoadLevel ("LevelSelection");
		}
	}

	public void PlayGame ()
	{
		AdNetwork.ShowUnityAdd ();
        AudioScript.Instance.ButtonSound ();
		loadingIMg.SetActive (true);
		StartCoroutine (Loading ());
	}
}
