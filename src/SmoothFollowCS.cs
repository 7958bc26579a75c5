/*
 * Each frame after movement, keeps the camera distance units behind the target along its eased
 * yaw, at an eased height, aimed at it.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow CSharp")]
public class SmoothFollowCS : MonoBehaviour {
	public Transform target;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
    void LateUpdate()
    {
        // While PivotChange is false, the target is re-found by the "Pivot" tag every frame,
        // overriding the Inspector value.
        if (!StaticVariables.PivotChange)
        {
            GameObject pivot = GameObject.FindWithTag("Pivot");
            target = pivot ? pivot.transform : null;
        }
        if (!target)
			return;
		var wantedRotationAngle = target.eulerAngles.y;
		var wantedHeight = target.position.y + height;

		var currentRotationAngle = transform.eulerAngles.y;
		var currentHeight = transform.position.y;

		// Damping times frame time is the share of the gap closed per frame, e.g. 3 × 0.02 = 6%.
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);

		var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);

		transform.position = target.position;
		transform.position -= currentRotation * Vector3.forward * distance;

		transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
		
		transform.LookAt (target);
		} 
}
