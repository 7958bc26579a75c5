/*
 * Each frame, turns this object about its vertical axis to face the target chosen by the current
 * level in StaticVariables.
 */
using UnityEngine;

public class lookAt : MonoBehaviour {

	/// <summary>
	/// Indexed by level minus one; level 10 also uses index 10 once LOOKAT is true, so that needs
	/// eleven entries.
	/// </summary>
	public Transform [] target;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
 
		if(StaticVariables.levelId==1){
		// Using this object's own y keeps the turn horizontal, with no tilt.
		transform.LookAt(new Vector3(target[0].transform.position.x, transform.position.y, target[0].transform.position.z));
		}
		if(StaticVariables.levelId==2){
		transform.LookAt(new Vector3(target[1].transform.position.x, transform.position.y, target[1].transform.position.z));
		}
		if(StaticVariables.levelId==3){
		transform.LookAt(new Vector3(target[2].transform.position.x, transform.position.y, target[2].transform.position.z));
		}
		if(StaticVariables.levelId==4){
		transform.LookAt(new Vector3(target[3].transform.position.x, transform.position.y, target[3].transform.position.z));
		}
		// Level 5 has no branch, so on that level the object keeps whatever facing it had.
		if(StaticVariables.levelId==6){
		transform.LookAt(new Vector3(target[5].transform.position.x, transform.position.y, target[5].transform.position.z));
		}
		if(StaticVariables.levelId==7){
		transform.LookAt(new Vector3(target[6].transform.position.x, transform.position.y, target[6].transform.position.z));
		}
		if(StaticVariables.levelId==8){
		transform.LookAt(new Vector3(target[7].transform.position.x, transform.position.y, target[7].transform.position.z));
		}
		if(StaticVariables.levelId==9){
		transform.LookAt(new Vector3(target[8].transform.position.x, transform.position.y, target[8].transform.position.z));
		}
		if(StaticVariables.levelId==10){
		transform.LookAt(new Vector3(target[9].transform.position.x, transform.position.y, target[9].transform.position.z));
		}
		// Running after the level 10 branch, these decide its final facing: target 9 while LOOKAT
		// is false, target 10 once true.
		if(StaticVariables.levelId==10 && StaticVariables.LOOKAT==false)
		{
			transform.LookAt(new Vector3(target[9].transform.position.x, transform.position.y, target[9].transform.position.z));
		}
		if(StaticVariables.levelId==10 && StaticVariables.LOOKAT==true)
		{
			transform.LookAt(new Vector3(target[10].transform.position.x, transform.position.y, target[10].transform.position.z));

		}
	}
}
