/*
 * Resets the saved "audioTime" to 0, then loads the scene at build index 1 asynchronously and
 * shows its progress on a slider.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class loadSc : MonoBehaviour {
	public Slider slider;
	Sprite[] fondos; 
	// Use this for initialization
	void Start () {
		PlayerPrefs.SetFloat ("audioTime", 0);

		loadLv (1);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void loadLv (int sceneIndex) {
		StartCoroutine (LoadAsynchronously (sceneIndex));
		print ("TOI");
	}
	IEnumerator LoadAsynchronously (int sceneIndex) {
		AsyncOperation operation = SceneManager.LoadSceneAsync (sceneIndex);

		while (!operation.isDone) {
			// Unity's load progress tops out at 0.9 before activation, so dividing by 0.9 maps it
			// to 0–1; e.g. 0.45 shows 0.5.
			float progress = Mathf.Clamp01 (operation.progress / .9f);
			slider.value = progress;
			yield return null;
		}

	}
}
