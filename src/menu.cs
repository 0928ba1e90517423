/*
 * Slides the camera vertically in 50-unit steps per frame between y 803.79 and y 0. The
 * desplazarse string set by vMenu or vJuego chooses the direction, and the target side is saved to
 * PlayerPrefs. While this object's sprite is named "go", it also pulses its scale.
 */
using UnityEngine;
using UnityEngine.UI;

public class menu : MonoBehaviour {
	public Camera cam;
	public string desplazarse;
	float scal=1f;
	string tamano="chico";
	public bool stop;
	// Use this for initialization
	void Start () {
		cam.transform.localPosition = new Vector2 (0f, 803.79f);
	}
	// Update is called once per frame
	void Update () {


		if (gameObject.GetComponent<Image> ().sprite.name == "go") {
			// Grows 0.02 per frame until scal reaches 2, then shrinks until it falls to 1 or less.
			if (scal >= 1 && scal < 2&&tamano=="chico") {
				scal += 0.02f;
				gameObject.transform.localScale = new Vector2 (scal, scal);
			} else {
				tamano = "grande";
				scal -= 0.02f;
				gameObject.transform.localScale = new Vector2 (scal, scal);
				if (scal <= 1) {
					tamano = "chico";
				}
			
			}
		}
		if (desplazarse == "abajo") {
			float result=cam.transform.localPosition.y;
			result -= 50f;
			cam.transform.localPosition=new Vector2 (0f, result);
			// Steps from 803.79 pass 3.79 and then -46.21, so the position is snapped to exactly
			// 0.
			if (result <= 0) {
				desplazarse = "Listo";
				cam.transform.localPosition = new Vector2 (0f, 0f);             
			}
		}
		if (desplazarse == "arriba") {
			float result=cam.transform.localPosition.y;
			print (result);
			result += 50f;
			cam.transform.localPosition=new Vector2 (0f,result);
			if (result >= 803.79f) {
				desplazarse = "Listo";
				cam.transform.localPosition = new Vector2 (0f, 803.79f);
			} 
		}
	}
	public void vMenu () {
		desplazarse = "arriba";
		PlayerPrefs.SetString ("posicion", "Abajo");
		PlayerPrefs.SetInt ("changeScene",1);

	}
	public void vJuego () {
		desplazarse = "abajo";
		PlayerPrefs.SetString ("posicion", "Arriba");
		PlayerPrefs.SetInt ("changeScene",1);
	}



}
