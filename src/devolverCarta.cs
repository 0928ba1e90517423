/*
 * Returns the card shown on this object's Image to the first of five slot Images whose sprite is
 * named CartaTransparente, and puts the deck's transparent placeholder here instead. The
 * placeholder is picked from the PlayerPrefs "baraja" deck name at Start. It is picked again each
 * frame while the "cambioDeBaraja3" flag is 1, and cambio3 clears that flag two seconds later.
 * Returning a card only works while the Cartas component on CartastransparentesJuego1 reports
 * finronda 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class devolverCarta : MonoBehaviour {
	public Image carta1, carta2, carta3, carta4, carta5;
	public Sprite cartaTrans;
	public Cartas puedoDevolver;
	public barajas barajaSc;
	// Use this for initialization
	void Start () {
		barajaSc = GameObject.Find ("baraja").GetComponent<barajas> ();
		// A deck name outside these five leaves cartaTrans unchanged.
		if (PlayerPrefs.GetString ("baraja", "normal") == "normal") {
			cartaTrans = Resources.Load<Sprite> ("Imagenes/barajas/CartaTrasnparente");
		} else if (PlayerPrefs.GetString ("baraja", "normal") == "Dragon") {
			cartaTrans = Resources.Load<Sprite> ("Imagenes/barajas/cartaDragonTrans");
		} else if (PlayerPrefs.GetString ("baraja", "normal") == "Chami") {
			cartaTrans = Resources.Load<Sprite> ("Imagenes/barajas/cartaChamiTransparente");
		} else if (PlayerPrefs.GetString ("baraja", "normal") == "Dragon2") {
			cartaTrans = Resources.Load<Sprite> ("Imagenes/barajas/cartaDragon2Trans");
		} else if (PlayerPrefs.GetString ("baraja", "normal") == "GSN") {
			cartaTrans = Resources.Load<Sprite> ("Imagenes/barajas/gsnTrans");
		} 
	}
	void Update () {
		barajaSc = GameObject.Find ("baraja").GetComponent<barajas> ();
		// While the flag is 1 this reload runs every frame; renaming the sprite to
		// CartaTransparente lets DevolverCarta's slot checks treat it as an empty slot.
		if (PlayerPrefs.GetInt ("cambioDeBaraja3", 0) == 1) {
			if (PlayerPrefs.GetString ("baraja", "normal") == "normal") {
				cartaTrans = Resources.Load<Sprite> ("Imagenes/barajas/CartaTrasnparente");
				cartaTrans.name = "CartaTransparente";
			} else if (PlayerPrefs.GetString ("baraja", "normal") == "Dragon") {
				cartaTrans = Resources.Load<Sprite> ("Imagenes/barajas/cartaDragonTrans");
				cartaTrans.name = "CartaTransparente";            
			} else if (PlayerPrefs.GetString ("baraja", "normal") == "Chami") {
				cartaTrans = Resources.Load<Sprite> ("Imagenes/barajas/cartaChamiTransparente");
				cartaTrans.name = "CartaTransparente";
			} else if (PlayerPrefs.GetString ("baraja", "normal") == "Dragon2") {
				cartaTrans = Resources.Load<Sprite> ("Imagenes/barajas/cartaDragon2Trans");
				cartaTrans.name = "CartaTransparente";
			} else if (PlayerPrefs.GetString ("baraja", "normal") == "GSN") {
				cartaTrans = Resources.Load<Sprite> ("Imagenes/barajas/gsnTrans");
				cartaTrans.name = "CartaTransparente";
			}
			Invoke ("cambio3", 2);
		}
	}

	/// <summary>
	/// Slots are tried in order carta1 to carta5, so the card fills the lowest empty one; with all
	/// five filled, nothing changes.
	/// </summary>
	public void DevolverCarta() {
		
		// Captured before this Image is switched to the placeholder.
		Sprite temp = gameObject.GetComponent<Image>().sprite;
		puedoDevolver = GameObject.Find ("CartastransparentesJuego1").GetComponent<Cartas> ();
		if (puedoDevolver.finronda == 0) {
			if (carta1.sprite.name == "CartaTransparente") {
				carta1.sprite = temp;
				gameObject.GetComponent<Image> ().sprite = cartaTrans; 
			} else if (carta2.sprite.name == "CartaTransparente") {
				carta2.sprite = temp;
				gameObject.GetComponent<Image> ().sprite = cartaTrans; 
			} else if (carta3.sprite.name == "CartaTransparente") {
				carta3.sprite = temp;
				gameObject.GetComponent<Image> ().sprite = cartaTrans; 
			} else if (carta4.sprite.name == "CartaTransparente") {
				carta4.sprite = temp;
				gameObject.GetComponent<Image> ().sprite = cartaTrans; 
			} else if (carta5.sprite.name == "CartaTransparente") {
				carta5.sprite = temp;
				gameObject.GetComponent<Image> ().sprite = cartaTrans; 
			}
		}
	}
	/// <summary>
	/// Clears the deck-change flag so Update stops reloading the placeholder.
	/// </summary>
	void cambio3 () {
		PlayerPrefs.SetInt ("cambioDeBaraja3", 0);
	}
}
