using UnityEngine;

/// <summary>
/// No code runs from this component; Start and Update are empty.
/// </summary>
public class shineParticle : MonoBehaviour {
   
   
	// Use this for initialization
	void Start () {
      
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
