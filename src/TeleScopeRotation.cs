/*
 * A UI button tagged "Up" sets breakCHeck on every Drive_Wheel of "Break"-tagged objects to true
 * while pressed and false on release.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TeleScopeRotation : MonoBehaviour , IPointerDownHandler,IEventSystemHandler,IPointerUpHandler {
	GameObject[] objects;
	// Use this for initialization
	void Start () {
	
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		
		if (this.gameObject.tag == "Up") {
			// Searched anew on each press and release, so later-spawned objects are included; each
			// needs a Drive_Wheel.
			objects = GameObject.FindGameObjectsWithTag("Break");
			foreach (GameObject obj in objects) {
				obj.GetComponent<Drive_Wheel>().breakCHeck = true;

			}
		}
	}
	public void OnPointerUp(PointerEventData eventData)
	{
		
		if (this.gameObject.tag == "Up") {
			objects = GameObject.FindGameObjectsWithTag("Break");
			foreach (GameObject obj in objects) {
				obj.GetComponent<Drive_Wheel>().breakCHeck = false;
				
			}
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
