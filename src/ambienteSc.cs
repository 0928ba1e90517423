using UnityEngine;
using UnityEngine.UI;

public class ambienteSc : MonoBehaviour {

    public AudioSource ambiente;
    public barajas audioTime;
	void Start () {
        Invoke("clip", 0);
	}
	
	
	void Update () {
		
	}

    /// <summary>
    /// Background music: resumes the ambient clip from the time saved under "audioTime" when the
    /// "Sound" setting is on, which is its default.
    /// </summary>
    void clip()
    {
        ambiente.clip = Resources.Load<AudioClip>("Sound/ambiente"); //de donde viene el clip
        if (PlayerPrefs.GetInt("Sound", 1) == 1)
        {
            print(PlayerPrefs.GetFloat("audioTime", 0));
            ambiente.time = PlayerPrefs.GetFloat("audioTime", 0); // cuando ejecute vuelva al lugar donde estaba
            ambiente.Play();

        }
    }
}
