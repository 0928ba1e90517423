/*
 * On pointer down, the attached image switches between full alpha and 0.3 alpha.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class controlScript : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Needs an EventTrigger on this object or a parent; the listener is added in code.
		EventTrigger trigger = GetComponentInParent<EventTrigger>();

		EventTrigger.Entry entry = new EventTrigger.Entry();
		entry.eventID = EventTriggerType.PointerDown;
		entry.callback.AddListener((eventData) => { transparentar(); });
		trigger.triggers.Add(entry);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void transparentar()
	{
		// Only an alpha of exactly 1 is dimmed; any other value is restored to 1.
		if (gameObject.GetComponent<Image>().color.a == 1)
		{
			gameObject.GetComponent<Image>().color = new Color(1f,1f,1f,0.3f);
		}

		else
		{
			gameObject.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
		}
	}
}
