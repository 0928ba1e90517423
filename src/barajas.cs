/*
 * Drives the deck-selection screen. Start moves the Tick beside the deck stored under "baraja",
 * reads the unlock flags and destroys the price objects of decks already bought. Each deck button
 * either selects an unlocked deck, storing its name and setting boolCambio, or buys it by spending
 * coins and storing its unlock flag. Buying does not select, so a second press is needed. Update
 * turns boolCambio into the PlayerPrefs flags that Mazo.cambioDeBaraja reads, slides the camera
 * between the menu and the deck list, and shows the stored coin total.
 */
using UnityEngine;

public class barajas : MonoBehaviour {

    public GameObject barajaNormal;
    public GameObject barajaDragon;
    public GameObject barajaChami;
    public GameObject barajaDragon2;
    public GameObject barajaGSN;
	public GameObject Tick;

    public string barajaElejida;
    public GameObject barajaSc;
    public Sprite barajaSpr;

    public bool cambioDeBaraja;
    public bool cambioDeBaraja2;
    public bool cambioDeBaraja3;

    public int coins;
    /// <summary>
    /// Cached copies of the PlayerPrefs unlock flags "chami", "dragon", "Dragon2" and "GSN", where
    /// 1 means bought. They are loaded in Start and updated right after a purchase.
    /// </summary>
    private int chamiOk;
    private int dragonOk;
    private int dragon2Ok;
    private int GSNok;

    public UnityEngine.UI.Text coinsTx;

    public AudioSource ambiente;
    public float timeAudio;

    /// <summary>
    /// Camera slide state: "derecha" and "izquierda" move 20 units per frame, and "Listo" stops the
    /// movement.
    /// </summary>
    public string desplazarse;
    public Camera cam;

    /// <summary>
    /// Set by a selection; Update raises the flags once and then clears it.
    /// </summary>
    public bool boolCambio;


    void Start () {

        // Al entrar posiciona el tick en la baraja elegida
        if (PlayerPrefs.GetString("baraja", "normal") == "normal")
        {
            // The tick always sits at x 146 and takes the y of the chosen deck's object, the same
            // way each selection handler places it.
            Tick.transform.localPosition = new Vector2(146, barajaNormal.transform.localPosition.y);

        }
        else if (PlayerPrefs.GetString("baraja", "normal") == "Dragon")
        {
            Tick.transform.localPosition = new Vector2(146, barajaDragon.transform.localPosition.y);

        }
        else if (PlayerPrefs.GetString("baraja", "normal") == "Chami")
        {
            Tick.transform.localPosition = new Vector2(146, barajaChami.transform.localPosition.y);

        }
        else if (PlayerPrefs.GetString("baraja", "normal") == "Dragon2")
        {
            Tick.transform.localPosition = new Vector2(146, barajaDragon2.transform.localPosition.y);

        }
        else if (PlayerPrefs.GetString("baraja", "normal") == "GSN")
        {
            Tick.transform.localPosition = new Vector2(146, barajaGSN.transform.localPosition.y);

        }
        chamiOk = PlayerPrefs.GetInt("chami", 0);
        dragonOk = PlayerPrefs.GetInt("dragon", 0);
        dragon2Ok = PlayerPrefs.GetInt("Dragon2", 0);
        GSNok = PlayerPrefs.GetInt("GSN", 0);

        //oculto los contenidos desbloqueados
        if (chamiOk == 1)
        {
            Destroy(GameObject.Find("3000Chami"));
        }
        if (dragonOk == 1)
        {
            Destroy(GameObject.Find("3000Dragon"));
        }
        if (dragon2Ok == 1)
        {
            Destroy(GameObject.Find("3000Dragon2"));
        }
        if (GSNok == 1)
        {
            Destroy(GameObject.Find("5000GSN"));
        }
    }
	void Update () {

        if (boolCambio)
        {
            // Mazo reads "cambioDeBaraja" and clears it after re-skinning its cards.
            PlayerPrefs.SetInt("cambioDeBaraja", 1);
            PlayerPrefs.SetInt("cambioDeBaraja2", 1);
            PlayerPrefs.SetInt("cambioDeBaraja3", 1);
            boolCambio = false;
        }



        // Movimiento de camara para ir a la escena de barajas
        if (desplazarse == "derecha")
         {
            float x = cam.transform.localPosition.x;

            x = x + 20;

            cam.transform.localPosition = new Vector2(x, 803.79f);
            // Starting from x = 0, the 25th frame brings the camera to 500, which passes 481.5 and
            // is clamped back. The leftward slide likewise overshoots to -18.5 and is clamped to
            // 0.
            if (x >= 481.5f)
            {
                desplazarse = "Listo";
                cam.transform.localPosition = new Vector2(481.5f, 803.79f);
            }


        }
        if (desplazarse == "izquierda")
        {
            float x = cam.transform.localPosition.x;

            x = x - 20;

            cam.transform.localPosition = new Vector2(x, 803.79f);
            if (x <= 0)
            {
                desplazarse = "Listo";
                cam.transform.localPosition = new Vector2(0f, 803.79f);
            }


        }

            // coins is re-read every frame, so the purchase checks below compare against the
            // stored total.
            coins = PlayerPrefs.GetInt("coins", 0);
        coinsTx.text = (coins.ToString());

		
	}

	// Al seleccionar una baraja cambia la posicion del tick y guardo la eleccion para tenerlo en cuenta el el resto del juego
    public void BarajaNormal()
    {
        boolCambio = true;
        barajaElejida = "normal";
        PlayerPrefs.SetString("baraja", barajaElejida);
        Tick.transform.localPosition = new Vector2(146, barajaNormal.transform.localPosition.y);
        print(barajaNormal.transform.localPosition.y);
    }
    public void BarajaDragon()
    {
        if (dragonOk == 1)
        {
            boolCambio = true;
            barajaElejida = "Dragon";
            PlayerPrefs.SetString("baraja", barajaElejida);
            Tick.transform.localPosition = new Vector2(146, barajaDragon.transform.localPosition.y);
        }

        else
        {
            // With 3500 coins, a press on the locked Dragon deck leaves 500, sets "dragon" to 1
            // and removes the "3000Dragon" object. With fewer than 3000 coins, nothing happens.
            if (coins >= 3000)
            {
                PlayerPrefs.SetInt("coins", coins - 3000);
                PlayerPrefs.SetInt("dragon", 1);
                dragonOk = PlayerPrefs.GetInt("dragon", 0);
                Destroy(GameObject.Find("3000Dragon"));
            }
        }
    }
    public void BarajaChami()
    {
        if (chamiOk == 1)
        {
            boolCambio = true;
            barajaElejida = "Chami";
            PlayerPrefs.SetString("baraja", barajaElejida);
            Tick.transform.localPosition = new Vector2(146, barajaChami.transform.localPosition.y);
        }

        else
        {
            if (coins >= 3000)
            {
                PlayerPrefs.SetInt("coins", coins - 3000);
                PlayerPrefs.SetInt("chami", 1);
                chamiOk = PlayerPrefs.GetInt("chami", 0);
                Destroy(GameObject.Find("3000Chami"));
            }
        }
    }
    public void BarajaDragon2()
    {

        if (dragon2Ok == 1)
        {
            boolCambio = true;
            barajaElejida = "Dragon2";
            PlayerPrefs.SetString("baraja", barajaElejida);
            Tick.transform.localPosition = new Vector2(146, barajaDragon2.transform.localPosition.y);

        }

        else
        {
            if (coins >= 3000)
            {
                PlayerPrefs.SetInt("coins", coins - 3000);
                PlayerPrefs.SetInt("Dragon2", 1);
                dragon2Ok = PlayerPrefs.GetInt("Dragon2", 0);
                Destroy(GameObject.Find("3000Dragon2"));
            }
        }
    }
    public void BarajaGSN()
    {
        if (GSNok == 1)
        {
            boolCambio = true;
            barajaElejida = "GSN";
            PlayerPrefs.SetString("baraja", barajaElejida);
            Tick.transform.localPosition = new Vector2(146, barajaGSN.transform.localPosition.y);
        }

        else
        {
            // GSN costs 5000 instead of 3000, and its price object is named "5000GSN".
            if (coins >= 5000)
            {
                PlayerPrefs.SetInt("coins", coins - 5000);
                PlayerPrefs.SetInt("GSN", 1);
                GSNok = PlayerPrefs.GetInt("GSN", 0);
                Destroy(GameObject.Find("5000GSN"));
                print("HGOLA");
            }
        }
    }

   public void vBaraja()
    {
       desplazarse = "derecha";
    }
   public void Volver()
    {
        desplazarse = "izquierda";
    }
}
