/*
 * Runs the end-of-round reward on this object's Image. A first press picks a chest from the Cartas
 * score (under 300 dark, 300–399 gold, 400 and up diamond), rolls a coin bonus and fades the chest
 * in. A second press shows the coins sprite, saves the new total to "coins", shows a "+N" text and
 * sets restart with a timestamp for startScript. Afterwards the image shrinks toward a fixed
 * point. vTerminar blinks the button while Mazo reports no more plays and resets it when
 * startScript flags pressRestart.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Random=UnityEngine.Random;
using GoogleMobileAds.Api;

public class terminarScript : MonoBehaviour {
	public Cartas puntos;
	public startScript istart;
	public Sprite cofreOscuro, cofreOro, cofreDiamante;
	public ParticleSystem partCof, partsMon;
	public List<int> PDiamante;
	public int ran;
	public float coins;
	public string newCoinsPlus;
	public float newCoins;
	public Sprite muchasMon;
	public bool degrade;
	public bool plinCaja;
	public Vector2 posicion;
	public Vector2 scala;
	public Text monedas;
	public bool restart;
	public float timer;
	public float tmp=1f;
	public float tmpT=1f;
	public startScript startScript;
	public Sprite terminarSpr;
	public Text newCoinsText;
	public  Canvas canvas;
	public int stopmuchasMon;
	public Mazo mazo;
	public Sprite terminarLuz;
	public float timerLuz;


	// Use this for initialization
	void Start () {
		// Twenty entries read by index 0–19: one 1, six 2s and thirteen 3s, so the diamond chest
		// pays 750 with chance 1/20, 450 with 6/20 and 300 with 13/20.
		PDiamante.Add (1);
		PDiamante.Add (2);
		PDiamante.Add (2);
		PDiamante.Add (2);
		PDiamante.Add (2);
		PDiamante.Add (2);
		PDiamante.Add (2);
		PDiamante.Add (3);
		PDiamante.Add (3);
		PDiamante.Add (3);
		PDiamante.Add (3);
		PDiamante.Add (3);
		PDiamante.Add (3);
		PDiamante.Add (3);
		PDiamante.Add (3);
		PDiamante.Add (3);
		PDiamante.Add (3);
		PDiamante.Add (3);
		PDiamante.Add (3);
		PDiamante.Add (3);
	}
	// Update is called once per frame
	void Update () {
		istart = GameObject.Find ("startImage").GetComponent<startScript> ();
		mazo = GameObject.Find ("Mazo").GetComponent<Mazo> ();
		// The fade starts once a round is on and the button still shows terminar.
		if (istart.istart == 1&&gameObject.GetComponent<Image>().sprite.name=="terminar") {
			degrade = true;
			
		}
		if (degrade == true) {
			Invoke ("degradee", 0f);
		}
		// Runs only after the fade ends: moves up to 4 units per frame toward world point (94,
		// -223) and shrinks x by 0.0125 and y by 0.025 while above 0.1; from scale (1, 2) that
		// takes about 72 and 76 frames.
		if (plinCaja == true && degrade == false) {
			posicion = gameObject.GetComponent<Image> ().transform.localPosition;
			scala = gameObject.GetComponent<Image> ().transform.localScale;
			Vector3 target;
			target.x = 94f;
			target.y = -223f;
			target.z = gameObject.GetComponent<Image> ().transform.position.z;
			gameObject.GetComponent<Image> ().transform.position = Vector3.MoveTowards (transform.position, target, 4f);
			if (scala.x > 0.1f) {
				scala.x -= 0.0125f;
				gameObject.GetComponent<Image> ().transform.localScale = scala ;
			}
			if (scala.y > 0.1f) {
				scala.y -= 0.025f;
				gameObject.GetComponent<Image> ().transform.localScale = scala ;
			}
			if (newCoinsText !=null) {
				// tmpT starts at 1 (pressRestartv resets it) and falls 0.01 per frame, reaching 0
				// after about 100 frames.
				tmpT-=0.01f;
				if(tmpT>=-1){
					newCoinsText.color = new Color (0f, 255f, 244f, tmpT);
					
				}
				newCoinsText.transform.localPosition = Vector3.MoveTowards (newCoinsText.transform.localPosition, new Vector3(220f, 0f,0f),0.5f);
			}
			 
		}
		Invoke ("vTerminar", 0f);
	}
	public void terminar () {

		// && binds tighter than ||, so a terminarLuz sprite starts the reward even when istart is
		// not 1.
		if (istart.istart == 1&&gameObject.GetComponent<Image>().sprite.name=="terminar"||gameObject.GetComponent<Image>().sprite.name=="terminarLuz") {
			istart.ranShowAd = Random.Range(0, 2);

			istart.istart = 0;
			puntos = GameObject.Find ("CartastransparentesJuego1").GetComponent<Cartas>();
			partCof.Play ();
			gameObject.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 0);
			tmp = 0;
			degrade = true;
			// coins is the total before the bonus; newCoins is only saved on the second press.
			coins = PlayerPrefs.GetInt ("coins", 0);
			if (puntos.puntos < 300) {
				gameObject.GetComponent<Image> ().sprite = cofreOscuro;
				gameObject.transform.localScale = new Vector2(1, 2);
				// Range(0, 2) yields 0 or 1, so 25 or 50 coins with equal chance.
				ran = Random.Range (0, 2);
				print (ran);
				if (ran == 0) {
					newCoinsPlus = "25";
					newCoins = 25 + coins;
				} else {
					newCoinsPlus = "50";
					newCoins = 50 + coins;
				}
			} else if (puntos.puntos >= 300 && puntos.puntos < 400) {
				gameObject.GetComponent<Image> ().sprite = cofreOro;
				gameObject.transform.localScale = new Vector2(1, 2);
				// Only ran 1 out of 0–4 gives 225 (1 in 5); the rest give 150.
				ran = Random.Range (0, 5);
				if (ran == 1) {
					newCoinsPlus = "225";
					newCoins = 225 + coins;
				} else {
					newCoinsPlus = "150";
					newCoins = 150 + coins;
				}
			} else if (puntos.puntos >= 400) {
				gameObject.GetComponent<Image> ().sprite = cofreDiamante;
				gameObject.transform.localScale = new Vector2(1, 2);
				ran = Random.Range (0, 20);
				if (PDiamante [ran] == 1) {
					newCoinsPlus = "750";
					newCoins = 750 + coins;

				} else if (PDiamante [ran] == 2) {
					newCoinsPlus = "450";
					newCoins = 450 + coins;
				} else {
					newCoinsPlus = "300";
					newCoins = 300 + coins;
				}
			}
		
		} else if(gameObject.GetComponent<Image>().sprite.name!="terminar"&&stopmuchasMon==0&&gameObject.GetComponent<Image>().sprite.name!="terminarLuz") {
			partsMon.Play ();
			gameObject.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 0);
			tmp = 0f;
			degrade = true;
			gameObject.GetComponent<Image> ().sprite = muchasMon;
			plinCaja = true;
			int roundedCoins = Mathf.RoundToInt (newCoins);
			PlayerPrefs.SetInt ("coins", roundedCoins);
			monedas.text = roundedCoins.ToString ();
			timer = Time.time;
			restart=true;
			// A Text reading "0" is cloned into the canvas; the clone then reads "+N", so later
			// rounds reuse it through the else branch.
			if(newCoinsText.text=="0"){
				newCoinsText=Instantiate(newCoinsText, new Vector3 (220f, -196f,0f), Quaternion.identity);
				newCoinsText.gameObject.transform.SetParent(canvas.transform,false);
				
				newCoinsText.text="+"+newCoinsPlus;
				newCoinsText.fontSize=20;
				newCoinsText.alignment=TextAnchor.MiddleLeft;
				newCoinsText.color = new Color (0f, 255f, 244f, 255);
				stopmuchasMon = 1;
				}else{
				newCoinsText.transform.localPosition=new Vector3 (220f, -196f, 0f);
				newCoinsText.text="+"+newCoinsPlus;
				newCoinsText.color =new Color (0f, 255f, 244f, 255);
				stopmuchasMon = 1;
			}
		}


	}

	/// <summary>
	/// Raises alpha 0.01 per frame from tmp (0 after a press), so a fade takes about 100 frames
	/// before degrade is cleared.
	/// </summary>
	void degradee () {
		if (tmp < 1) {
			tmp += 0.01f;
			gameObject.GetComponent<Image> ().color = new Color (1f, 1f, 1f, tmp);
	
		} else {
			degrade = false;

		}
	}
	void vTerminar () {
		if (degrade == false && mazo.noMasJugadas==true) {
			// Swaps between terminar and terminarLuz at most every 0.5 seconds, timed by timerLuz.
			if (gameObject.GetComponent<Image>().sprite.name=="terminar"&&Time.time-timerLuz>0.5f) {
				timerLuz = Time.time;
				gameObject.GetComponent<Image> ().sprite = terminarLuz;
			} else if(gameObject.GetComponent<Image>().sprite.name=="terminarLuz"&&Time.time-timerLuz>0.5f){
				timerLuz = Time.time;
				gameObject.GetComponent<Image> ().sprite = terminarSpr;
			}

		}
		// Restores the terminar sprite, position, scale and full alpha once, then clears the flag.
		if (istart.pressRestart) {
			gameObject.GetComponent<Image> ().sprite = terminarSpr;
			gameObject.GetComponent<Image> ().transform.localPosition = new Vector3 (0f, 41f, 0f);
			gameObject.GetComponent<Image> ().transform.localScale = new Vector3 (1f, 1f, 1f);
			gameObject.GetComponent<Image> ().color = new Color(1,1,1,1);
			istart.pressRestart = false;
			
		}
	}
}
