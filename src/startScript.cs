/*
 * Drives the start and restart button. startt sets istart to 1 and destroys the start Image, and
 * while that Image isn't showing the restart sprite it pulses in scale. Each frame the script
 * looks up Mazo and the terminar object's terminarScript. Once that script raises restart and more
 * than four seconds have passed since its timer, restartV spawns a restart button from
 * startPrefab. Pressing that button calls pressRestartv, which resets shared flags on both scripts
 * for a new round.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Random=UnityEngine.Random;
using GoogleMobileAds.Api;
public class startScript : MonoBehaviour {
	public Image start;
	public int istart;
	public Image terminar;
	public Text coins;
	public terminarScript restart;
	public GameObject startPrefab;
	public Canvas canvas;
	public Sprite restartS;
	public bool isRestartSprOn;
	public bool pressRestart;
	public int ranShowAd;
	public float scal=1f;
	public string tamano="chico";
	public Mazo mazo;
	public string barajaElejida;
	// Use this for initialization
	void Start () {
		istart = 0;
	}
	
	// Update is called once per frame
	void Update () {
		mazo = GameObject.Find ("Mazo").GetComponent<Mazo> ();
		restart = GameObject.Find ("terminar").GetComponent<terminarScript>();
		if (start != null && start.sprite.name != "restart") {
			if (scal >= 1 && scal < 2&&tamano=="chico") {
				scal += 0.02f;
				start.transform.localScale = new Vector2 (scal, scal);
			} else {
				tamano = "grande";
				scal -= 0.02f;
				start.transform.localScale = new Vector2 (scal, scal);
				if (scal <= 1) {
					tamano = "chico";
				}

			}
		}
		if (restart.restart) {
			Invoke ("restartV", 0f);

		}
	}
	public void startt () {
		istart = 1;
		Destroy (start);
	}
	public void restartV () {
		if(Time.time - restart.timer >4&&restart.restart==true) {
			GameObject restartButton = Instantiate (startPrefab, new Vector3 (0f, 0f, 0f), Quaternion.identity);
			restartButton.transform.SetParent(canvas.transform,false);
			restartButton.GetComponent<Image> ().sprite = restartS;
			isRestartSprOn = true;
			// Clearing restart stops Update from spawning a second button.
			restart.restart = false;
			EventTrigger.Entry entry = new EventTrigger.Entry();
			entry.eventID = EventTriggerType.PointerDown;
			entry.callback.RemoveAllListeners();
			entry.callback.AddListener(delegate { pressRestartv(); });
			restartButton.gameObject.AddComponent<EventTrigger>().triggers.Add(entry);

		}
	}
	public void pressRestartv () {
		// Only the first press after a spawn takes effect.
		if (isRestartSprOn) {
			mazo.noMasJugadas = false;
			pressRestart = true;
			istart = 1;
			isRestartSprOn = false;
			restart.plinCaja = false;
			restart.tmpT = 1f;
			restart.restart = false;
			restart.stopmuchasMon = 0;
			// Gives 0 to 9, since the integer Range excludes its maximum.
			ranShowAd = Random.Range(0, 10);
			print (ranShowAd);
			
			
		}

	}
	public void BarajaNormal () {
		
	}
}
