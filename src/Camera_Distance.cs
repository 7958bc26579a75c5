/*
 * Moves the camera 3 units forward or back along its facing each frame the mouse scroll wheel
 * turns up or down.
 */
using UnityEngine;

public class Camera_Distance : MonoBehaviour {
	
	private Transform This_Transform;
	
	// Use this for initialization
	void Start () {
		This_Transform = transform;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetAxis("Mouse ScrollWheel") > 0) {
			This_Transform.position = This_Transform.position + This_Transform.forward * 3;
		}
		else if (Input.GetAxis("Mouse ScrollWheel") < 0) {
			This_Transform.position = This_Transform.position - This_Transform.forward * 3;
		}
	}
}
