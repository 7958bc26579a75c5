/*
 * Tracks press and release of the on-screen forward and reverse buttons, telling them apart by the
 * object's tag. While the tank is active, it drives wheel rotation and track texture scrolling
 * from those flags. Pressing "Speed" spins the wheels forward and scrolls the chains in +x,
 * pressing "Back" reverses both, and releasing either button stops every wheel and chain.
 * MainScript.BoolChanged clears these flags while an overlay is open.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
public class PointerHandler : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

    public bool pressing;
	public bool BackBool;
	public GameObject Tank;
	public GameObject[] Chains;
	public float speed;
	int RotationOfTires;

	public WheelRotate WheelRotate;
	/// <summary>
	/// Filled once in Start with every object tagged "Wheels", and only if Tank is active at that
	/// time; otherwise it stays empty and the wheel loops do nothing.
	/// </summary>
	public List <GameObject> myList = new List<GameObject>();
	void Start(){


		if (Tank.activeInHierarchy) {
			GameObject[] g = GameObject.FindGameObjectsWithTag ("Wheels");
			for (int i = 0; i < g.Length; i++) {
				myList.Add (g [i]);
			}
		}

	}
	public void OnPointerDown(PointerEventData eventData) {
	
		if (this.gameObject.tag == "Speed") {
			pressing = true;
		}
		// A button with any other tag sets neither flag.
		if (this.gameObject.tag == "Back") {
			BackBool = true;
		}
	}
	
	public void OnPointerUp(PointerEventData eventData) {
		if (this.gameObject.tag == "Speed") {
			pressing = false;
			
            foreach(GameObject g in myList){
                g.GetComponent<WheelRotate>().enabled = false;
                g.GetComponent<WheelRotate>().Speed = 0;
            }
            // Releasing either button stops all wheels and chains, even if the other button is
            // still held.
            if (Chains != null){
                for(int i = 0; i < Chains.Length;i++)
                    Chains[i].GetComponent<AnimateTexture>().enabled = false;
            }
		}
        if (this.gameObject.tag == "Back") {
            BackBool = false;
            foreach(GameObject g in myList){
                g.GetComponent<WheelRotate>().enabled = false;
                g.GetComponent<WheelRotate>().Speed = 0;
            }
            if (Chains != null){
                for(int i = 0; i < Chains.Length;i++)
                    Chains[i].GetComponent<AnimateTexture>().enabled = false;
            }
        }
	}

	/// <summary>
	/// Rewrites the component values on every frame that a flag is set.
	/// </summary>
	void Update(){
        if (Tank.activeInHierarchy) {
			if (pressing) {
                foreach(GameObject g in myList){
                    g.GetComponent<WheelRotate>().enabled = true;
                    g.GetComponent<WheelRotate>().Speed = 1;
                }
                if (Chains != null){
                    for(int i = 0; i < Chains.Length;i++){
                        Chains[i].GetComponent<AnimateTexture>().enabled = true;
                        Chains[i].GetComponent<AnimateTexture>().uvAnimationRate = new Vector3(1, 0, 0);
                    }
                }
                
            }
			// Runs after the forward block, so if both flags are set the wheels end the frame at
			// Speed -1 and the chains scroll in -x.
			if (BackBool) {

                foreach(GameObject g in myList){
                g.GetComponent<WheelRotate>().enabled = true;
                g.GetComponent<WheelRotate>().Speed = -1;
                }
                if (Chains != null){
                    for(int i = 0; i < Chains.Length;i++){
                        Chains[i].GetComponent<AnimateTexture>().enabled = true;
                        Chains[i].GetComponent<AnimateTexture>().uvAnimationRate = new Vector3(-1, 0, 0);
                    }
                }

			}
		}
	}
}
