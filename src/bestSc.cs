/*
 * Keeps a best score in the PlayerPrefs key "Best", raising it whenever the parsed score text
 * exceeds it.
 */
using UnityEngine;
using UnityEngine.UI;

public class bestSc : MonoBehaviour {

    public Text score;
    public Text maxScore;
    int scoreInt;

    // Use this for initialization
    void Start () {

        maxScore.text = "Best: "+ PlayerPrefs.GetInt("Best", 0).ToString();
    }
	
	// Update is called once per frame
	void Update () {
        // Convert.ToInt32 throws unless score.text holds an integer.
        scoreInt = System.Convert.ToInt32(score.text);
        if (scoreInt > PlayerPrefs.GetInt("Best", 0))
        {
            PlayerPrefs.SetInt("Best", scoreInt);
            maxScore.text = "Best: "+scoreInt.ToString();
        }
    }
}
