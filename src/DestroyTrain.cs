/*
 * When this object's collider hits an object tagged End, it vibrates the device and moves that
 * object to 3 units above Pos. It then spawns FirePrefab there and asks GameManager to run
 * ObjectiveFailMethod after 4 seconds.
 */
using UnityEngine;

public class DestroyTrain : MonoBehaviour {

	public GameObject Pos;
	// Use this for initialization
	void Start () {
	
	}
	//Call on train end
	void OnCollisionEnter(Collision col)
	{
		print("Inside OnCollisionEnter");
		//Check the tag are collided object
		if(col.gameObject.tag == "End"){
			print("Inside Tag");
			//TO give vibration on destory
			Handheld.Vibrate();
			// Only the height changes: with Pos at (10, 2, 5), the hit object is moved to (10, 5,
			// 5).
			col.transform.position = new Vector3(Pos.transform.position.x,Pos.transform.position.y+3,Pos.transform.position.z);
			//Instantiate blast animation
			Instantiate(GameManager.Instance.FirePrefab , col.transform.position, Quaternion.identity);
			// Call Objective Fail Menthod
			GameManager.Instance.Invoke("ObjectiveFailMethod" ,4f);
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
