/*
 * Toggles the ambient AudioSource between paused and playing and swaps the button sprite. The
 * choice is saved as "Sound" (1 on, the default; 0 off), which Start applies.
 */
using UnityEngine;
using UnityEngine.UI;

public class soundOnOff : MonoBehaviour {
	public Sprite  OnSpr;
	public Sprite OffSpr;
	public AudioSource ambiente;
	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetInt ("Sound", 1) == 0) {
			ambiente.Pause ();
			gameObject.GetComponent<Image> ().sprite = OffSpr;
		}
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void soundOnOfff () {
		// The state comes from isPlaying, not from the saved flag.
		if (ambiente.isPlaying) {
			ambiente.Pause ();
			gameObject.GetComponent<Image> ().sprite = OffSpr;
			PlayerPrefs.SetInt ("Sound", 0);
		} else {
			ambiente.Play ();
			gameObject.GetComponent<Image> ().sprite = OnSpr;
			PlayerPrefs.SetInt ("Sound", 1);
		}
	}
}
