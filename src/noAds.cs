using UnityEngine;

public class noAds : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Checked every frame, so setting "NoAds" to 1 removes the object during the session.
		if (PlayerPrefs.GetInt ("NoAds", 0) == 1) {
			Destroy (gameObject);
		}
	}
}
