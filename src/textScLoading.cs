/*
 * Cycles a Text through "Loading", "Loading.", "Loading.." and "Loading...", one step every 0.8
 * seconds, wrapping back to no dots.
 */
using UnityEngine;
using UnityEngine.UI;

public class textScLoading : MonoBehaviour {
	public Text loadingTx;
	float timer;
	// Use this for initialization
	void Start () {
		timer = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		puntitosSuspensivos ();
	}
	void puntitosSuspensivos () {
		// Text that matches none of the four values is left as is, so the cycle never starts.
		if (Time.time - timer > 0.8f) {
			if (loadingTx.text == "Loading") {
				print ("ENTR");
				loadingTx.text = "Loading.";
				timer = Time.time;

			} else if (loadingTx.text == "Loading.") {
				loadingTx.text = "Loading..";
				timer = Time.time;

			} else if (loadingTx.text == "Loading..") {
				loadingTx.text = "Loading...";
				timer = Time.time;

			} else if (loadingTx.text == "Loading...") {
				loadingTx.text = "Loading";
				timer = Time.time;

			}
		}
	}
}
