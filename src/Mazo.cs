/*
 * Runs a card deck: it loads the chosen deck's card sprites from a Resources folder picked by the
 * PlayerPrefs key "baraja", keeps the undealt cards in cartas, and deals them at random into five
 * Image slots. Each frame Update first applies any deck swap flagged through the PlayerPrefs int
 * "cambioDeBaraja". It then refills the pile when the startScript on "startImage" calls for it,
 * runs the fade of the plop message, and writes the pile size to cartasRest. RandomCarta deals
 * only while the three Jugada images all show the sprite named "CartaTransparente"; otherwise it
 * shows a message on plop, which degradee then fades.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Mazo : MonoBehaviour
{
    /// <summary>
    /// Sprites of the current deck, replaced by Resources.LoadAll whenever a deck is loaded. A
    /// refill copies them into the pile in load order.
    /// </summary>
    public Sprite[] sprites;
    public Sprite spritte;

    public string resourceName;
    public Image imagen;
    public Image imagen2;
    public Image imagen3;
    public Image imagen4;
    public Image imagen5;

    public Sprite[] NumJugados; // Sprites de los numeros de jugados
    public int tamano;
    public int k;
    public Text cartasRest;
    public Image Jugada1;
    public Image Jugada2;
    public Image Jugada3;

    public Image plop; // animacion
    /// <summary>
    /// Current alpha of plop. RandomCarta sets it to 1, degradee lowers it, and Update keeps
    /// calling degradee while it is above 0.
    /// </summary>
    public float tmp;
    /// <summary>
    /// Time.time of the last RandomCarta call. degradee holds plop at full alpha until more than
    /// one second has passed since then.
    /// </summary>
    public float timer;
    public Sprite cartasEnJuego;
    public Sprite noCartas;

    public startScript istart;
    public bool started;

    public startScript restart;
    public bool noMasJugadas;

    public barajas Baraja;
    public Image mazo;
    public Sprite cartaChami;
    public Sprite cartaDragon;
    public Sprite cartaNormal;
    public Sprite cartaDragon2;
    public Sprite cartaGSN;

    /// <summary>
    /// Undealt cards. RandomCarta removes the cards it places, cambioDeBaraja swaps entries for
    /// same-named sprites of a new deck, and a refill replaces the whole list.
    /// </summary>
    public List<Sprite> cartas = new List<Sprite>();
    /// <summary>
    /// Receives every sprite loaded by cambioDeBaraja and is searched by name when matching cards
    /// to the new deck.
    /// </summary>
    public List<Sprite> newListSprites;
    public barajas barajaSc;

    // Use this for initialization
    public void Start()
    {
        // Al iniciar, si la baraja es normal carga todas las cartas recortadas, sino lee el path de la baraja elegida
        if (PlayerPrefs.GetString("baraja", "normal") == "normal")
        {
            // The key defaults to "normal", whose sprites live in the "Cartas" folder. Each other
            // name loads the folder of the same name, and a name that matches none of them leaves
            // sprites and mazo.sprite unchanged.
            sprites = Resources.LoadAll<Sprite>("Cartas");
            mazo.sprite = cartaNormal;
        }
        else if (PlayerPrefs.GetString("baraja", "normal") == "Dragon")
        {
            sprites = Resources.LoadAll<Sprite>("Dragon");
            mazo.sprite = cartaDragon;
        }
        else if (PlayerPrefs.GetString("baraja", "normal") == "Chami")
        {
            sprites = Resources.LoadAll<Sprite>("Chami");
            mazo.sprite = cartaChami;
        }
        else if (PlayerPrefs.GetString("baraja", "normal") == "Dragon2")
        {
            sprites = Resources.LoadAll<Sprite>("Dragon2");
            mazo.sprite = cartaDragon2;
        }
        else if (PlayerPrefs.GetString("baraja", "normal") == "GSN")
        {
            sprites = Resources.LoadAll<Sprite>("GSN");
            mazo.sprite = cartaGSN;
        }

        // Lets the first Update that sees istart.istart equal to 1 fill the pile and deal without
        // a restart press.
        started = true;
    }

    // Update is called once per frame
    public void Update()
    {
        // GameObject.Find returns null when no active object has that name, and the GetComponent
        // call then throws. Both objects must therefore be present and active while this runs.
        istart = GameObject.Find("startImage").GetComponent<startScript>();
        barajaSc = GameObject.Find("baraja").GetComponent<barajas>();
        // The swap runs before the refill check, so a frame that does both ends with a pile built
        // from the newly chosen folder.
        cambioDeBaraja();


        // Refills when started is set, or on any frame while istart.pressRestart is true. Either
        // way, nothing happens unless istart.istart is 1.
        if (started || istart.pressRestart)
        {
            // Si es play random cartas. Si es restart vuelvo a meter todas las cartas en el mazo
            if (istart.istart == 1)
            {
                // A new list drops whatever was left in the old pile, so a restart puts the full
                // deck back.
                cartas = new List<Sprite>();
                // Invoke with a zero delay schedules RandomCarta instead of calling it here, so it
                // runs after the loop below has filled cartas.
                Invoke("RandomCarta", 0.0f);

                started = false;

                if (PlayerPrefs.GetString("baraja", "normal") == "normal")
                {
                    sprites = Resources.LoadAll<Sprite>("Cartas");
                    mazo.sprite = cartaNormal;
                }
                else if (PlayerPrefs.GetString("baraja", "normal") == "Dragon")
                {
                    sprites = Resources.LoadAll<Sprite>("Dragon");
                    mazo.sprite = cartaDragon;
                }
                else if (PlayerPrefs.GetString("baraja", "normal") == "Chami")
                {
                    sprites = Resources.LoadAll<Sprite>("Chami");
                    mazo.sprite = cartaChami;
                }
                else if (PlayerPrefs.GetString("baraja", "normal") == "GSN")
                {
                    sprites = Resources.LoadAll<Sprite>("GSN");
                    mazo.sprite = cartaGSN;
                }

                // Copies every sprite in load order. The randomness comes only from the index
                // RandomCarta picks.
                for (int i = 0; i < sprites.Length; i++)
                {
                    cartas.Add(sprites[i]);

                }
            }
        }

        // degradee is only scheduled while plop still has alpha left, and it changes nothing until
        // a second after the last deal.
        if (tmp > 0)
        {
            Invoke("degradee", 0.0f);
        }
     
        // Cantidad de cartas disponibles
        cartasRest.text = cartas.Count.ToString();
    }
    // Selecciono manualmente cada una de las jugadas posibles (comparando con la lista de jugadas recortadas) para que salga al azar sin repetirse
    public void RandomCarta()
    {
        // Dealing only happens while istart.istart is 1. Otherwise the call changes nothing, not
        // even timer.
        if (istart.istart == 1)
        {
            // Set before any branch runs, so every deal or message restarts degradee's one-second
            // hold.
            timer = Time.time;

            // A new hand is dealt only when all three Jugada images are empty and cards remain.
            // With an empty pile the next branch reports that; otherwise the player is told cards
            // are still in play.
            if (Jugada1.sprite.name == "CartaTransparente" && Jugada2.sprite.name == "CartaTransparente" && Jugada3.sprite.name == "CartaTransparente" && cartas.Count > 0)
            {
                // One pass per slot, from imagen to imagen5. The break stops once the pile is
                // exhausted: with 3 cards left and all slots empty, only the first three slots are
                // filled.
                for (int i = 1; i <= 5; i++)
                {
                    if (cartas.Count == 0)
                    {
                        break;
                    }
                    // Random.Range with int arguments excludes the upper bound, so rand falls in
                    // 0..cartas.Count-1. With 4 cards it is 0, 1, 2 or 3.
                    int rand = Random.Range(0, cartas.Count);
                    spritte = cartas[rand];

                    // A drawn card is removed only if its slot is empty. When the slot already
                    // holds a card, the draw is discarded and the card stays in the pile.
                    if (i == 1)
                    {
                        if (imagen.sprite.name == "CartaTransparente")
                        {
                            imagen.sprite = spritte;
                            cartas.RemoveAt(rand);

                        }
                    }

                    else if (i == 2)
                    {
                        if (imagen2.sprite.name == "CartaTransparente")
                        {
                            imagen2.sprite = spritte;
                            cartas.RemoveAt(rand);

                        }
                    }

                    else if (i == 3)
                    {
                        if (imagen3.sprite.name == "CartaTransparente")
                        {
                            imagen3.sprite = spritte;
                            cartas.RemoveAt(rand);
                        }
                    }

                    else if (i == 4)
                    {
                        if (imagen4.sprite.name == "CartaTransparente")
                        {
                            imagen4.sprite = spritte;
                            cartas.RemoveAt(rand);
                        }
                    }

                    else if (i == 5)
                    {
                        if (imagen5.sprite.name == "CartaTransparente")
                        {
                            imagen5.sprite = spritte;
                            cartas.RemoveAt(rand);
                        }
                    }
                }
            }

            else if (cartas.Count == 0)
            {
                // Nothing in this class sets this back to false.
                noMasJugadas = true;
                plop.sprite = noCartas;
                // Full alpha starts the message fade; Update sees tmp above 0 and keeps calling
                // degradee.
                tmp = 1;
                plop.color = new Color(1f, 1f, 1f, tmp);
            }

            else
            {
                // Reached when at least one Jugada image is not empty while cards remain.
                plop.sprite = cartasEnJuego;
                tmp = 1;
                plop.color = new Color(1f, 1f, 1f, tmp);
            }
	    }

	}
	

    //Animacion (degradee)
    void degradee()
    {
        if (tmp > 0)
        {
            // Holds the message at full alpha for one second after timer, then lowers alpha by
            // 0.01 per call. At one call per frame a fade from 1 lasts about 100 frames, so its
            // length depends on the frame rate.
            if (Time.time - timer > 1.0f)
            {
                tmp= tmp -0.01f;
 
                plop.color = new Color(1f, 1f, 1f, tmp);
            }
        }
    }

    /// <summary>
    /// Re-skins the current game when the deck selection changes. If the "cambioDeBaraja" flag is
    /// 1, it loads the newly chosen folder and sets the back image. It then replaces every card in
    /// the pile and in the five slots with the same-named sprite from that folder, and clears the
    /// flag. Cards are matched only by sprite name, so a card with no match keeps its old sprite.
    /// The slot checks sit inside the loop over cartas, so they run only when the pile holds at
    /// least one card.
    /// </summary>
    void cambioDeBaraja()
    {
        if (PlayerPrefs.GetInt("cambioDeBaraja", 0) == 1)
        {
            if (PlayerPrefs.GetString("baraja", "normal") == "normal")
            {
                sprites = Resources.LoadAll<Sprite>("Cartas");

                for (int i = 0; i < sprites.Length; i++)
                {
                    // The list is appended to, not replaced, so sprites from earlier switches stay
                    // in it. When a name matches more than once, the last match in list order
                    // wins, and that is the newest load.
                    newListSprites.Add(sprites[i]);

                }
                mazo.sprite = cartaNormal;
                for (int h = 0; h < cartas.Count; h++)
                {
                    for (int i = 0; i < newListSprites.Count; i++)
                    {
                        if (cartas[h].name == newListSprites[i].name)
                        {
                            cartas[h] = newListSprites[i];
                        }
                        if (imagen.sprite.name == newListSprites[i].name)
                        {
                            imagen.sprite = newListSprites[i];
                        }
                        if (imagen2.sprite.name == newListSprites[i].name)
                        {
                            imagen2.sprite = newListSprites[i];
                        }
                        if (imagen3.sprite.name == newListSprites[i].name)
                        {
                            imagen3.sprite = newListSprites[i];
                        }
                        if (imagen4.sprite.name == newListSprites[i].name)
                        {
                            imagen4.sprite = newListSprites[i];
                        }
                        if (imagen5.sprite.name == newListSprites[i].name)
                        {
                            imagen5.sprite = newListSprites[i];
                        }
                    }

                }
            }

            else if (PlayerPrefs.GetString("baraja", "normal") == "Dragon")
            {
                // Same steps as the normal branch, using the Dragon folder and back sprite. The
                // Chami, Dragon2 and GSN branches below follow the same pattern.
                sprites = Resources.LoadAll<Sprite>("Dragon");

                for (int i = 0; i < sprites.Length; i++)
                {
                    newListSprites.Add(sprites[i]);

                }
                mazo.sprite = cartaDragon;
                for (int h = 0; h < cartas.Count; h++)
                {
                    for (int i = 0; i < newListSprites.Count; i++)
                    {
                        if (cartas[h].name == newListSprites[i].name)
                        {
                            cartas[h] = newListSprites[i];
                        }
                        if (imagen.sprite.name == newListSprites[i].name)
                        {
                            imagen.sprite = newListSprites[i];
                        }
                        if (imagen2.sprite.name == newListSprites[i].name)
                        {
                            imagen2.sprite = newListSprites[i];
                        }
                        if (imagen3.sprite.name == newListSprites[i].name)
                        {
                            imagen3.sprite = newListSprites[i];
                        }
                        if (imagen4.sprite.name == newListSprites[i].name)
                        {
                            imagen4.sprite = newListSprites[i];
                        }
                        if (imagen5.sprite.name == newListSprites[i].name)
                        {
                            imagen5.sprite = newListSprites[i];
                        }
                    }
                }
            }

            else if (PlayerPrefs.GetString("baraja", "normal") == "Chami")
            {
                sprites = Resources.LoadAll<Sprite>("Chami");
                for (int i = 0; i < sprites.Length; i++)
                {
                    newListSprites.Add(sprites[i]);

                }
                mazo.sprite = cartaChami;
                for (int h = 0; h < cartas.Count; h++)
                {
                    for (int i = 0; i < newListSprites.Count; i++)
                    {
                        if (cartas[h].name == newListSprites[i].name)
                        {
                            cartas[h] = newListSprites[i];
                        }
                        if (imagen.sprite.name == newListSprites[i].name)
                        {
                            imagen.sprite = newListSprites[i];
                        }
                        if (imagen2.sprite.name == newListSprites[i].name)
                        {
                            imagen2.sprite = newListSprites[i];
                        }
                        if (imagen3.sprite.name == newListSprites[i].name)
                        {
                            imagen3.sprite = newListSprites[i];
                        }
                        if (imagen4.sprite.name == newListSprites[i].name)
                        {
                            imagen4.sprite = newListSprites[i];
                        }
                        if (imagen5.sprite.name == newListSprites[i].name)
                        {
                            imagen5.sprite = newListSprites[i];
                        }
                    }
                }
            }
            else if (PlayerPrefs.GetString("baraja", "normal") == "Dragon2")
            {
                sprites = Resources.LoadAll<Sprite>("Dragon2");
                for (int i = 0; i < sprites.Length; i++)
                {
                    newListSprites.Add(sprites[i]);

                }
                mazo.sprite = cartaDragon2;
                for (int h = 0; h < cartas.Count; h++)
                {
                    for (int i = 0; i < newListSprites.Count; i++)
                    {
                        if (cartas[h].name == newListSprites[i].name)
                        {
                            cartas[h] = newListSprites[i];
                        }
                        if (imagen.sprite.name == newListSprites[i].name)
                        {
                            imagen.sprite = newListSprites[i];
                        }
                        if (imagen2.sprite.name == newListSprites[i].name)
                        {
                            imagen2.sprite = newListSprites[i];
                        }
                        if (imagen3.sprite.name == newListSprites[i].name)
                        {
                            imagen3.sprite = newListSprites[i];
                        }
                        if (imagen4.sprite.name == newListSprites[i].name)
                        {
                            imagen4.sprite = newListSprites[i];
                        }
                        if (imagen5.sprite.name == newListSprites[i].name)
                        {
                            imagen5.sprite = newListSprites[i];
                        }
                    }
                }
            }
            else if (PlayerPrefs.GetString("baraja", "normal") == "GSN")
            {
                sprites = Resources.LoadAll<Sprite>("GSN");
                for (int i = 0; i < sprites.Length; i++)
                {
                    newListSprites.Add(sprites[i]);

                }

                mazo.sprite = cartaGSN;

                for (int h = 0; h < cartas.Count; h++)
                {
                    for (int i = 0; i < newListSprites.Count; i++)
                    {
                        if (cartas[h].name == newListSprites[i].name)
                        {
                            cartas[h] = newListSprites[i];
                        }
                        if (imagen.sprite.name == newListSprites[i].name)
                        {
                            imagen.sprite = newListSprites[i];
                        }
                        if (imagen2.sprite.name == newListSprites[i].name)
                        {
                            imagen2.sprite = newListSprites[i];
                        }
                        if (imagen3.sprite.name == newListSprites[i].name)
                        {
                            imagen3.sprite = newListSprites[i];
                        }
                        if (imagen4.sprite.name == newListSprites[i].name)
                        {
                            imagen4.sprite = newListSprites[i];
                        }
                        if (imagen5.sprite.name == newListSprites[i].name)
                        {
                            imagen5.sprite = newListSprites[i];
                        }
                    }
                }
            }
            // Clearing the flag makes the swap run once per change; barajas sets it back to 1 on
            // the next selection.
            PlayerPrefs.SetInt("cambioDeBaraja", 0);
        }
    }
}
