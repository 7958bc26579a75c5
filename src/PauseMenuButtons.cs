/*
 * Handles the pause and end-of-level buttons. Pausing sets CheckPointNow and stops time, and
 * resuming clears both. The navigation buttons show an ad and then load a scene.
 */
using UnityEngine;

public class PauseMenuButtons : MonoBehaviour
{
	public GameObject PauseObj;
	public GameObject PauseButton;
	// Use this for initialization
	void Start ()
	{
		AdNetwork.LoadInterstitail ();
		AdNetwork.stopAdMob ();
	}

	public void PausePressed ()
	{
		StaticVariables.CheckPointNow = true;
		Time.timeScale = 0f;
        AudioScript.Instance.ButtonSound ();
        PauseObj.SetActive (true);
	}

	public void NextPressed ()
	{
		AdNetwork.showAdMobInterstitial ();
        AudioScript.Instance.ButtonSound ();
        Application.LoadLevel ("LevelSelection");
	}

	public void MainMenuPressed ()
	{
		AdNetwork.showChartboost ();
        AudioScript.Instance.ButtonSound ();
        Application.LoadLevel ("MainMenu");
	}

	public void RestartPressed ()
	{
		AdNetwork.ShowUnityAdd ();
        AudioScript.Instance.ButtonSound ();
        // Resets the shared static state before the reload, because static fields persist across
        // scene loads.
        StaticVariables.reset ();
		// Reloads the scene that is currently open, so the same level starts again with the
		// unchanged StaticVariables.levelId.
		Application.LoadLevel (Application.loadedLevel);
	}

	public void LevelFailRestartPressed ()
	{
		AdNetwork.showAdMobInterstitial ();
        AudioScript.Instance.ButtonSound ();
        StaticVariables.reset ();
		Application.LoadLevel (Application.loadedLevel);
	}

	public void ResumePressed ()
	{
        AudioScript.Instance.ButtonSound ();
        StaticVariables.CheckPointNow = false;
		Time.timeScale = 1f;
		StaticVariables.ControlsChanged = false;
		PauseObj.SetActive (false);
	}
}
