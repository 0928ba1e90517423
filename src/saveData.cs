/*
 * Shows the saved "coins" count (100 if none) in a Text every frame and writes it back, so a first
 * run stores 100.
 */
using UnityEngine;
using UnityEngine.UI;

public class saveData : MonoBehaviour {
	public Text coins;
	public float coinsf;
	public int coinsi;
	// Use this for initialization
	void Start () {
		coins.text = PlayerPrefs.GetInt ("coins", 100).ToString();
		coinsf = System.Convert.ToSingle (coins.text);
		coinsi = Mathf.RoundToInt (coinsf);
		PlayerPrefs.SetInt ("coins", coinsi);
	}
	
	// Update is called once per frame
	void Update () {
		coins.text = PlayerPrefs.GetInt ("coins", 100).ToString();
		// Parses the displayed text back to a number; the round trip leaves the integer unchanged.
		coinsf = System.Convert.ToSingle (coins.text);
		coinsi = Mathf.RoundToInt (coinsf);       
		PlayerPrefs.SetInt ("coins", coinsi);
	}
	public void save (){
		PlayerPrefs.SetInt ("coins", coinsi);
	}
}
