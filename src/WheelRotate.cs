/*
 * Spins the object about its local x axis by Speed × 10 degrees every frame.
 */
using UnityEngine;

public class WheelRotate : MonoBehaviour {

	public float Speed;

	// Use this for initialization
	void Start () {
		
	}


	public virtual void RotationControll(float s){
	}
	// Update is called once per frame
	void Update () {

		transform.Rotate( Speed*10, 0,  0);
		


	
	}



}
