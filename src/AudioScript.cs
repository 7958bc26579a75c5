/*
 * Plays the button and horn clips as one-shots on a shared audio source. Callers reach it through
 * a static Instance, which finds the object named Main Camera the first time it is asked for and
 * then caches its AudioScript.
 */
using UnityEngine;

public class AudioScript : MonoBehaviour {
	
	static AudioScript instance;

	public static AudioScript Instance {
		get{
			if(instance==null){
				instance=GameObject.Find("Main Camera").GetComponent<AudioScript>();
				
			}
				return instance; 
		}
	}
	
	public AudioClip BtnClip;
	public AudioClip hrnClip;
	public AudioSource audioPlay;
	public AudioSource audioplaytrain;

	// Use this for initialization
	void Start () {
		
	}
	
	public void ButtonSound(){
		
		audioPlay.GetComponent<AudioSource>().PlayOneShot(BtnClip);
	}

	public void HornSound(){
		audioPlay.GetComponent<AudioSource>().PlayOneShot(hrnClip);
	}
}
