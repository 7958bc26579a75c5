/*
 * Breaks the hinge once the object tilts past 30 degrees about z.
 */
using UnityEngine;

public class Break_Joint : MonoBehaviour {
	private Transform This_Transform;
	// Use this for initialization
	void Start () {
		This_Transform = transform;
	}
	
	// Update is called once per frame
	void Update () {
		// DeltaAngle wraps, so a z of 350 counts as 10 degrees.
		if (Mathf.Abs(Mathf.DeltaAngle(This_Transform.eulerAngles.z,0)) > 30) {
			Destroy(gameObject.GetComponent<HingeJoint>());
			Destroy(this);
		}
	}
}
