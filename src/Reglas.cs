/*
 * Toggles one Image between a small rules icon and the full rules sheet. vReglas opens the sheet
 * when the current sprite is named "info", hiding combinaciones, baraja and the three texts with
 * alpha 0; otherwise it starts closing. Escape also closes while the sheet is shown. Update moves
 * alpha by 0.03 per frame in either direction. Once a closing fade drops below 0, it restores the
 * icon sprite, its position and size, and the other elements' colors.
 */
using UnityEngine;
using UnityEngine.UI;

public class Reglas : MonoBehaviour
{
    public Sprite sreglas;
    public Sprite iconReglas;

    private bool aparecer;
    private bool desaparecer;
    /// <summary>
    /// Shared alpha for both fades. Going up from 0 to at least 1 takes 34 frames, and a close from
    /// 1 also runs 34 frames before it drops below 0.
    /// </summary>
    private float tmp;

    public Image combinaciones;
    public Image baraja;
    public Text reglasTx;
    public Text BarajaTx;
    public Text puntosTx;



    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // GetKey is true on every frame the key is held, so holding Escape keeps resetting tmp to
        // 1. The fade-out only proceeds once the key is released.
        if (Input.GetKey(KeyCode.Escape))
        {
            if (gameObject.GetComponent<Image>().sprite == sreglas)
            {
                aparecer = false;
                tmp = 1.0f;
                desaparecer = true;
            }
        }
        if (aparecer == true && tmp < 1)
        {
            tmp = tmp + 0.03f;
            gameObject.GetComponent<Image>().color = new Color(1f, 1f, 1f, tmp);
        }

        if (desaparecer == true)
        {
            if (tmp >= 0)
            {
                tmp = tmp - 0.03f;
                gameObject.GetComponent<Image>().color = new Color(1f, 1f, 1f, tmp);
            }
            else
            {
                gameObject.GetComponent<Image>().sprite = iconReglas;
                gameObject.GetComponent<Image>().transform.localPosition = new Vector3(137f, 66f, 0f);
                gameObject.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(50, 50);
                gameObject.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
                combinaciones.color = new Color(1f, 1f, 1f, 1f);
                baraja.color = new Color(1f, 1f, 1f, 1f);
                reglasTx.color = new Color(0f, 0.308f, 0.434f, 1f);
                BarajaTx.color = new Color(0.044f, 0f, 0.581f, 1f);
                puntosTx.color = new Color(0.382f, 0f, 0f, 1f);

                desaparecer = false;
            }
        }
    }

    public void vReglas()
    {
        if (gameObject.GetComponent<Image>().sprite.name == "info")
        {
            desaparecer = false;
            aparecer = true;
            tmp = 0;
            gameObject.GetComponent<Image>().sprite = sreglas;
            gameObject.GetComponent<Image>().transform.localPosition = new Vector3(0f, 0f, 0f);
            print("ACA");
            gameObject.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(488.01f, 813.35f);
            combinaciones.color = new Color(1f, 1f, 1f, 0f);
            baraja.color = new Color(1f, 1f, 1f, 0f);
            reglasTx.color = new Color(1f, 1f, 1f, 0f);
            BarajaTx.color = new Color(1f, 1f, 1f, 0f);
            puntosTx.color = new Color(1f, 1f, 1f, 0f);
        }

        else
        {
            aparecer = false;
            desaparecer = true;
            tmp = 1;


        }
    }
}
