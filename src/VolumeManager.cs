/*
 * Drives this object's audio volume from a slider and toggles a slow-down hint near a target on
 * levels 5 and 10.
 */
using UnityEngine;
using UnityEngine.UI;

public class VolumeManager : MonoBehaviour {

	public Slider sd;
	public GameObject TargetLevelFive;
	public GameObject SlowDownPointer;

	// Use this for initialization
	void Start () {

			sd.value = 0;
	}
	
	// Update is called once per frame
	void Update () {
	// A slider value of 0.75 gives volume 0.5.
	gameObject.GetComponent<AudioSource>().volume = sd.value/1.5f;
	
		float distance = Vector3.Distance(gameObject.transform.position, TargetLevelFive.transform.position);
		if (distance <= 200)
		{
			if (sd.value >= 0.3f) {
				if (StaticVariables.levelId == 5 || StaticVariables.levelId== 10)
				{
					SlowDownPointer.SetActive (true);
				}
			}
		}

		// Between 0 and 0.3 the hint keeps its last state.
		if (distance <= 200)
		{
			if (sd.value == 0) {
				if (StaticVariables.levelId== 5 || StaticVariables.levelId== 10)
				{
					SlowDownPointer.SetActive (false);
				}
			}
		}
	}
}
