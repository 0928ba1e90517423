/*
 * Switches one UI image between a small icon and a full-size panel showing sComb, fading the panel
 * in or out by 0.03 alpha per frame. vSistemaDePuntos opens the panel from the icon and hides the
 * baraja and reglas images and three texts, or starts the fade-out if the panel is open. When the
 * fade-out reaches zero, Update restores the icon's size, position and the hidden elements.
 */
using UnityEngine;
using UnityEngine.UI;

public class Combinaciones : MonoBehaviour {

    public Sprite sComb, iconComb;
    bool aparecer, desaparecer;
    float tmp;

    public Image baraja,reglas;
    public Text reglasTx, BarajaTx, puntosTx;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        // While Escape is held, tmp is reset to 1 on every frame, so the fade-out finishes only
        // after the key is released.
        if (Input.GetKey(KeyCode.Escape) && gameObject.GetComponent<Image>().sprite == sComb)
        {
            aparecer = false;
            tmp = 1;
            desaparecer = true;
           
        }
		// Starting from 0, it takes about 34 frames to reach full opacity.
		if(aparecer == true && tmp< 1)
        {
            tmp = tmp + 0.03f;
            gameObject.GetComponent<Image>().color = new Color(1f, 1f, 1f, tmp);
        }

        if (desaparecer == true)
        {
            if(tmp > 0)
            {
                tmp = tmp - 0.03f;
                gameObject.GetComponent<Image>().color = new Color(1f, 1f, 1f, tmp);
            }
            else
            {
                gameObject.GetComponent<Image>().sprite = iconComb;
                gameObject.GetComponent<Image>().transform.localPosition = new Vector3(-137, 66, 0);
                gameObject.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(80, 80);
                gameObject.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
                baraja.color = new Color(1f, 1f, 1f, 1f);
                reglas.color = new Color(1f, 1f, 1f, 1f);
                reglasTx.color = new Color(0f, 0.308f, 0.434f, 1f);
                BarajaTx.color = new Color(0.044f, 0.000f, 0.581f, 1f);
                puntosTx.color = new Color(0.382f, 0f, 0f, 1f);     
                desaparecer = false;
            }
        }
	}

    public void vSistemaDePuntos()
    {
        // The icon is recognised by the sprite name 678Icon. Any other sprite, including sComb,
        // starts the close.
        if (gameObject.GetComponent<Image>().sprite.name == "678Icon")
        {
            desaparecer = false;
            tmp = 0;
            aparecer = true;
            gameObject.GetComponent<Image>().sprite = sComb;
            gameObject.GetComponent<Image>().transform.localPosition = new Vector3(0,0,0);
            gameObject.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(488.01f, 813.35f);
            baraja.color = new Color(1f, 1f, 1f, 0f);
            reglas.color = new Color(1f, 1f, 1f, 0f);
            reglasTx.color = new Color(1f, 1f, 1f, 0f);
            BarajaTx.color = new Color(1f, 1f, 1f, 0f);
            puntosTx.color = new Color(1f, 1f, 1f, 0f);
        }
        else
        {
            aparecer = false;
            tmp = 1;
            desaparecer = true;
        }
    }
}
