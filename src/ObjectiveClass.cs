/*
 * Base class for level scripts. It holds the countdown in targetTime, the list of player vehicles,
 * and the fail screen. Start sets the level's time limit in seconds, AudioCollectedMethod gathers
 * the active vehicle's audio sources, and ShowObjFail shows the fail screen and stops time.
 */
using UnityEngine;
using UnityEngine.UI;
public class ObjectiveClass : MonoBehaviour
{
	protected float targetTime;
	public GameObject ObjFail;
	public GameObject[] Player;
	protected AudioSource[] audioCollected;

	public float TimerCheck ()
	{
		switch (StaticVariables.levelId) {
		case 1:
			targetTime = 100;
			break;
		case 2:
			targetTime = 140;
			break;
		case 3:
			targetTime = 100;
			break;
		case 4:
			targetTime = 100;
			break;
		case 5:
			targetTime = 120;
			break;
		case 6:
			targetTime = 100;
			break;
		case 7:
			targetTime = 100;
			break;
		case 8:
			targetTime = 100;
			break;
		case 9:
			targetTime = 100;
			break;
		case 10:
			targetTime = 180;
			break;
		// An unknown level id leaves targetTime as it was, which is 0 on a new component.
		default:
			break;
		}
		return targetTime;
	}

	public virtual void AudioCollectedMethod ()
	{
		foreach (GameObject g in Player) {
			if (g.activeInHierarchy) {
				// If several vehicles are active, the last active one in array order wins; if none
				// is active, the previous array is kept.
				audioCollected = g.GetComponentsInChildren<AudioSource> ();
			}
		}
	}

	// Use this for initialization
	public virtual void Start ()
	{
		Time.timeScale = 1;
		
		TimerCheck ();
	}

	public virtual void ShowObjFail ()
	{
		ObjFail.SetActive (true);
		Time.timeScale = 0;
	}
}
