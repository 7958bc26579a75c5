/*
 * Turns pressing a UI element into an input value that rises while it is held and falls after
 * release, at sensitivity units per second, and is kept between 0 and 1. At the default
 * sensitivity of 3, a full swing from 0 to 1 takes about a third of a second.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class RCCUIController : MonoBehaviour,IPointerDownHandler,IPointerUpHandler{

	public float input;
	public float sensitivity =3;
	public bool pressing;

	public void OnPointerDown (PointerEventData eventData) {
		pressing=true;
	}

	public void OnPointerUp (PointerEventData eventData) {
		pressing=false;
	}

	void Update(){

		if(pressing)input+=Time.deltaTime*sensitivity;
		else input-=Time.deltaTime*sensitivity;

		if(input<0)input=0f;
		if(input>1)input=1f;

	}

}
