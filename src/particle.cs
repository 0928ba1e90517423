using UnityEngine;
using GoogleMobileAds.Api;

public class particle : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		// Moves the particles to the "Foreground" sorting layer, so they draw in that layer's
		// order.
		GetComponent<ParticleSystem> ().GetComponent<Renderer> ().sortingLayerName = "Foreground";
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
