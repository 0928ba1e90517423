/*
 * Button handlers for a control-room view. IR moves "Main Camera" to x -484 and resets
 * ControlRoom's children to opaque white, and Volver moves it back to x 0. On controlExplicacion,
 * Start shows the explanation until sacarExplicacion saves "controlaTuJuego".
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using Random=UnityEngine.Random;

public class ryvControlRoom : MonoBehaviour {
	public Image explicacion;
	// Use this for initialization
	void Start () {
		if (gameObject.name == "controlExplicacion") {
			if (PlayerPrefs.GetInt ("controlaTuJuego", 0) == 0) {
				explicacion.GetComponent<Image> ().color = new Color (1, 1, 1, 1);
			} else {
				Destroy (explicacion);
			}
		}

	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void Volver () {
		GameObject.Find ("Main Camera").transform.localPosition = new Vector2 (0f, 803.79f);
	}
	public void Restart () {
		foreach (Transform child in GameObject.Find("ControlRoom").transform)
		{
			// Children without an Image throw here; their names are printed and the loop
			// continues.
			try {
				child.GetComponent<Image> ().color=new Color (1,1,1,1);
			} catch {
				print (child.name);
			}
		}
	
	}
	public void sacarExplicacion () {
		Destroy (gameObject);
		PlayerPrefs.SetInt ("controlaTuJuego", 1);
	}
	public void IR () {
		GameObject.Find ("Main Camera").transform.localPosition = new Vector2 (-484f, 803.79f);
		Restart ();

	}
}
