/*
 * Runs one card of a three-slot card game on Unity UI images. A click moves the card into the
 * first free slot of jugada1–jugada3 when its value fits the cards already there, and a long touch
 * turns it into the empty sprite. Cards are known only by sprite name, a value 1–8 plus a color
 * suffix, and a slot is empty when its sprite is named CartaTransparente. Each frame Update
 * rereads the slots through ValorCarta, scores a full set into puntosp and queues
 * JuegoParcialTerminado, which adds the score to puntos and empties the slots.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Cartas : MonoBehaviour
{

    public Image carta;

    /// <summary>
    /// Value of the clicked card and of the card in each slot, 1–8. The slot values start at 999,
    /// outside that range, and are not reset when a slot empties, so they hold the last card seen
    /// there.
    /// </summary>
    public int valor,
                 valor1 = 999,
                 valor2 = 999,
                 valor3 = 999;

    /// <summary>
    /// Color of the clicked card, with color1–color3 for the slots: r, A or Am, depending on which
    /// list the sprite name was found in.
    /// </summary>
    public string color;
    public Image jugada1;
    public Image jugada2;
    public Image jugada3;
    /// <summary>
    /// Empty-card sprite for the chosen deck. Start and Update rename it CartaTransparente so every
    /// name check works whatever deck is loaded.
    /// </summary>
    public Sprite cartaTrans;
    public string color1;
    public string color2;
    public string color3;
    public int puntosp;
    public int puntos;
    public Text puntospText;
    public Text puntosText;
    /// <summary>
    /// Set to 1 while all three slots are full and the set waits to be scored. ClickEnCarta accepts
    /// no card until JuegoParcialTerminado sets it back to 0.
    /// </summary>
    public int finronda;
    /// <summary>
    /// Sprite names in value order, so a name found at index i is worth i + 1; for example, 5a is
    /// value 5 with color A.
    /// </summary>
    public List<string> ListaCartasR = new List<string>();
    public List<string> ListaCartasA = new List<string>();
    public List<string> ListaCartasAm = new List<string>();

    /// <summary>
    /// Time.time when the current touch began, read by the long-press check and by degradee.
    /// </summary>
    public float timer;
    public bool statictouch;
    public float tmp;
    public Image plop;

    /// <summary>
    /// Set by EliminarCarta to this object's name and cleared when the touch ends. A long press
    /// empties carta only while this matches carta.name.
    /// </summary>
    public string cartaName;

    public startScript restart;
    public bool tresCartasOk;
    public barajas barajaSc;

    public AudioSource dealSourse;
    public AudioSource destroySourse;
    /// <summary>
    /// Lets the discard sound play once per touch, because the stationary branch runs on every
    /// frame the finger stays down.
    /// </summary>
    bool playDestroy;
    public AudioSource shine;
    public ParticleSystem shineParticles;
    bool sonarShine = true;

    void Start ()
    {

        // Each list holds eight names. ClickEnCarta and ValorCarta index all three lists by the
        // red list's count, so the lists must keep the same length.
        ListaCartasR.Add("1r");
        ListaCartasR.Add("2r");
        ListaCartasR.Add("3r");
        ListaCartasR.Add("4r");
        ListaCartasR.Add("5r");
        ListaCartasR.Add("6r");
        ListaCartasR.Add("7r");
        ListaCartasR.Add("8r");
        ListaCartasA.Add("1a");
        ListaCartasA.Add("2a");
        ListaCartasA.Add("3a");
        ListaCartasA.Add("4a");
        ListaCartasA.Add("5a");
        ListaCartasA.Add("6a");
        ListaCartasA.Add("7a");
        ListaCartasA.Add("8a");
        ListaCartasAm.Add("1am");
        ListaCartasAm.Add("2am");
        ListaCartasAm.Add("3am");
        ListaCartasAm.Add("4am");
        ListaCartasAm.Add("5am");
        ListaCartasAm.Add("6am");
        ListaCartasAm.Add("7am");
        ListaCartasAm.Add("8am");

        // If the saved deck matches none of these names, cartaTrans keeps the sprite it already
        // holds.
        if (PlayerPrefs.GetString("baraja", "normal") == "normal")
        {
            cartaTrans = Resources.Load<Sprite>("Imagenes/barajas/CartaTrasnparente");
            cartaTrans.name = "CartaTransparente";
        }
        else if (PlayerPrefs.GetString("baraja", "normal") == "Dragon")
        {
            cartaTrans = Resources.Load<Sprite>("Imagenes/barajas/cartaDragonTrans");
            cartaTrans.name = "CartaTransparente";
        }
        else if (PlayerPrefs.GetString("baraja", "normal") == "Chami")
        {
            cartaTrans = Resources.Load<Sprite>("Imagenes/barajas/cartaChamiTransparente");
            cartaTrans.name = "CartaTransparente";
        }
        else if (PlayerPrefs.GetString("baraja", "normal") == "Dragon2")
        {
            cartaTrans = Resources.Load<Sprite>("Imagenes/barajas/cartaDragon2Trans");
            cartaTrans.name = "CartaTransparente";
        }
        else if (PlayerPrefs.GetString("baraja", "normal") == "GSN")
        {
            cartaTrans = Resources.Load<Sprite>("Imagenes/barajas/gsnTrans");
            cartaTrans.name = "CartaTransparente";
        }

        // Only slots still showing an empty sprite switch to this deck's one, so a card already in
        // a slot stays.
        if (jugada1.sprite.name == "CartaTransparente")
        {
            jugada1.sprite = cartaTrans;
        }
        if (jugada2.sprite.name == "CartaTransparente")
        {
            jugada2.sprite = cartaTrans;
        }
        if (jugada3.sprite.name == "CartaTransparente")
        {
            jugada3.sprite = cartaTrans;
        }

        this.gameObject.GetComponent<Image>().sprite = cartaTrans;
    }

    void Update ()
    {

        // Both objects are looked up by name every frame. ClickEnCarta reads restart.istart, so it
        // depends on Update having run at least once.
        restart = GameObject.Find("startImage").GetComponent<startScript>();
        barajaSc = GameObject.Find("baraja").GetComponent<barajas>();

        // The flag stays 1 until hacerlofalse runs two seconds after the flag is first seen.
        // During that time this block repeats every frame and queues one more hacerlofalse each
        // time.
        if (PlayerPrefs.GetInt("cambioDeBaraja2", 0) == 1)
        {
            print("ENTRE");
            if (PlayerPrefs.GetString("baraja", "normal") == "normal")
            {
                cartaTrans = Resources.Load<Sprite>("Imagenes/barajas/CartaTrasnparente");
                cartaTrans.name = "CartaTransparente";
            }
            else if (PlayerPrefs.GetString("baraja", "normal") == "Dragon")
            {
                cartaTrans = Resources.Load<Sprite>("Imagenes/barajas/cartaDragonTrans");
                cartaTrans.name = "CartaTransparente";
            }
            else if (PlayerPrefs.GetString("baraja", "normal") == "Chami")
            {
                cartaTrans = Resources.Load<Sprite>("Imagenes/barajas/cartaChamiTransparente");
                cartaTrans.name = "CartaTransparente";
            }
            else if (PlayerPrefs.GetString("baraja", "normal") == "Dragon2")
            {
                cartaTrans = Resources.Load<Sprite>("Imagenes/barajas/cartaDragon2Trans");
                cartaTrans.name = "CartaTransparente";
            }
            else if (PlayerPrefs.GetString("baraja", "normal") == "GSN")
            {
                cartaTrans = Resources.Load<Sprite>("Imagenes/barajas/gsnTrans");
                cartaTrans.name = "CartaTransparente";
            }

            if (jugada1.sprite.name == "CartaTransparente")
            {
                jugada1.sprite = cartaTrans;
            }
            if (jugada2.sprite.name == "CartaTransparente")
            {
                jugada2.sprite = cartaTrans;
            }
            if (jugada3.sprite.name == "CartaTransparente")
            {
                jugada3.sprite = cartaTrans;
            }
            // Unlike Start, this swaps the card's own image only when it is empty, so a card being
            // shown is kept.
            if (this.gameObject.GetComponent<Image>().sprite.name == "CartaTransparente")
            {
                this.gameObject.GetComponent<Image>().sprite = cartaTrans;
            }

            Invoke("hacerlofalse", 2f);
        }

        // While the restart object reports a press, every slot and this card are emptied and the
        // total is zeroed on each frame.
        if (restart.pressRestart == true)
        {
            this.gameObject.GetComponent<Image>().sprite = cartaTrans;
            jugada1.sprite = cartaTrans;
            jugada2.sprite = cartaTrans;
            jugada3.sprite = cartaTrans;
            puntos = 0;
            puntosText.text = "0";
        }

        // Refreshes valor1–3 and color1–3 from the slot sprites for the full-slot check below.
        Invoke("ValorCarta", 0f);

        if (jugada1.sprite.name != "CartaTransparente" && jugada2.sprite.name != "CartaTransparente" && jugada3.sprite.name != "CartaTransparente")
        {
            print("Entre");
            finronda = 1;
            tresCartasOk = true;

            // Three cards of one color score the highest value × 10 + 20; for example, r 3, 4, 5
            // gives 5 × 10 + 20 = 70. Three equal values score value × 10 + 10, so three 6s give
            // 70. Any other set scores the lowest value × 10, so 3, 4, 5 in mixed colors give 30.
            // Color is tested first, so it wins when both rules hold.
            if (color1 == color2 && color2 == color3)
            {
                int max = Mathf.Max(valor1, valor2, valor3);
                puntosp = (max* 10) + 20;
             
            }
            else if (valor1 == valor2 && valor2 == valor3)
            {
                puntosp = (valor1 * 10) + 10;
                
            }
            else
            {
                int min = Mathf.Min(valor1, valor2, valor3);
                puntosp = min* 10;
                
            }
            puntospText.text = puntosp.ToString();

            // This block runs every frame until the slots are cleared, and sonarShine limits the
            // sound and particles to one set per completed play. Each clone is removed two seconds
            // later, after it has played.
            if (sonarShine == true)
            {
                AudioSource clonShine = Instantiate(shine);
                ParticleSystem clonShineParticles = Instantiate(shineParticles);
                clonShine.Play();
                clonShineParticles.Play();
                Destroy(clonShine.gameObject, 2f);
                Destroy(clonShineParticles.gameObject, 2f);
                sonarShine = false;
            }
           
            // This call is queued on every frame while the slots are full. The first call adds
            // the points and cancels the rest, so the next play still waits its full second.
            Invoke("JuegoParcialTerminado", 1f);
        }

        // Only the first touch is read. Every instance sees that touch, so the cartaName check
        // picks out the card that was pressed.
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                timer = Time.time;
                statictouch = true;
                playDestroy = true;
            }

            else if (Input.GetTouch(0).phase == TouchPhase.Stationary)
            {
                // More than half a second after the touch began, while the finger is held still on
                // the card EliminarCarta named, the card is replaced by the empty sprite and
                // nothing is scored for it.
                if (Time.time - timer > 0.5f && statictouch == true && carta.name == cartaName )
                {
                    
                    if (playDestroy == true)
                    {
                        AudioSource clonDestroy = Instantiate(destroySourse);
                        clonDestroy.Play();
                        Destroy(clonDestroy.gameObject, 2f);
                        playDestroy = false;
                    }
                    carta.sprite = cartaTrans;
                }
            }

            else if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                statictouch = false;
                cartaName = null;
            }
        }

    }

    /// <summary>
    /// Clears the deck-change flag so Update stops reloading the empty sprite.
    /// </summary>
    void hacerlofalse()
    {
        PlayerPrefs.SetInt("cambioDeBaraja2", 0);
    }

    /// <summary>
    /// Does nothing while a set waits to be scored or while restart.istart is not 1. A deal-sound
    /// clone is made on every accepted call and removed after two seconds, but it plays only when
    /// the card is placed.
    /// </summary>
    public void ClickEnCarta() 
    {
        if(finronda == 0 && restart.istart == 1)
        { 
            AudioSource clonDeal = Instantiate(dealSourse);
            Destroy(clonDeal.gameObject, 2f);

            // If the sprite name is in none of the lists, valor and color keep the values from the
            // previous click.
            for (int i = 0; i < ListaCartasR.Count; i++)
            {
                if (carta.sprite.name == ListaCartasR[i])
                {
                    valor = i + 1;
                    color = "r";
                }
                if (carta.sprite.name == ListaCartasA[i])
                {
                    valor = i + 1;
                    color = "A";
                }
                if (carta.sprite.name == ListaCartasAm[i])
                {
                    valor = i + 1;
                    color = "Am";
                }
            }

            // The first slot takes any card that is not empty.
            if (jugada1.sprite.name == "CartaTransparente" && this.gameObject.GetComponent<Image>().sprite.name != "CartaTransparente")
            {
                clonDeal.Play();
                jugada1.sprite = carta.sprite;
                carta.sprite = cartaTrans;
                valor1 = valor;
                color1 = color;

            }

            else if (jugada2.sprite.name == "CartaTransparente" && this.gameObject.GetComponent<Image>().sprite.name != "CartaTransparente") 
            {
                // The second slot takes a card at most two away from the first; for example, after
                // a 4 it takes any value from 2 to 6.
                if (valor == valor1 || valor == valor1 + 1 || valor == valor1 - 1 || (valor == valor1 + 2) || (valor == valor1 - 2))
                {
                    clonDeal.Play();
                    jugada2.sprite = carta.sprite;
                    carta.sprite = cartaTrans;
                    valor2 = valor;
                    color2 = color;
                }
               
            }

            else if(jugada3.sprite.name == "CartaTransparente" && this.gameObject.GetComponent<Image>().sprite.name != "CartaTransparente") 
            {
                // dif is the gap between the first two cards, and it decides which third card can
                // finish the set. With a gap of 0 only the same value fits (4, 4 then 4). With a
                // gap of 2 only the value between them fits (3, 5 then 4). With a gap of 1 a value
                // one step past either end fits (4, 5 then 3 or 6). Any other card leaves the
                // third slot empty.
                int dif = valor1 - valor2;
                
                if (valor == valor1 && valor == valor2)
                {

                    clonDeal.Play();
                    jugada3.sprite = carta.sprite;
                    carta.sprite = cartaTrans;
                    valor3 = valor;
                    color3 = color;
                }
                else if ((dif == 2 || dif == -2) && (((valor1 == (valor - 1) && valor2 == (valor + 1)) || (valor1 == (valor + 1) && valor2 == (valor - 1)))))
                {

                    clonDeal.Play();
                    jugada3.sprite = carta.sprite;
                    carta.sprite = cartaTrans;
                    valor3 = valor;
                    color3 = color;


                }
                else if ((dif == 1 || dif == -1) && ((valor1 == (valor + 1) && valor2 == (valor + 2)) ||
                    (valor1 == (valor + 2) && valor2 == (valor + 1)) || (valor1 == (valor - 2) && valor2 == (valor - 1)) ||
                    (valor1 == (valor - 1) && valor2 == (valor - 2))))
                {

                    clonDeal.Play();
                    jugada3.sprite = carta.sprite;
                    carta.sprite = cartaTrans;
                    valor3 = valor;
                    color3 = color;
                }
              
            }
        }
    }

    /// <summary>
    /// Reads each slot's value and color from its sprite name, the same lookup ClickEnCarta uses.
    /// An empty slot matches no name, so it keeps its old value.
    /// </summary>
    void ValorCarta () 
    {
        for (int i = 0; i < ListaCartasR.Count; i++)
        {
            if (jugada1.sprite.name == ListaCartasR[i])
            {
                valor1 = i + 1;
                color1 = "r";
            }
            if (jugada1.sprite.name == ListaCartasA[i])
            {
                valor1 = i + 1;
                color1 = "A";
            }
            if (jugada1.sprite.name == ListaCartasAm[i])
            {
                valor1 = i + 1;
                color1 = "Am";
            }
            if (jugada2.sprite.name == ListaCartasR[i])
            {
                valor2 = i + 1;
                color2 = "r";
            }
            if (jugada2.sprite.name == ListaCartasA[i])
            {
                valor2 = i + 1;
                color2 = "A";
            }
            if (jugada2.sprite.name == ListaCartasAm[i])
            {
                valor2 = i + 1;
                color2 = "Am";
            }
            if (jugada3.sprite.name == ListaCartasR[i])
            {
                valor3 = i + 1;
                color3 = "r";
            }
            if (jugada3.sprite.name == ListaCartasA[i])
            {
                valor3 = i + 1;
                color3 = "A";
            }
            if (jugada3.sprite.name == ListaCartasAm[i])
            {
                valor3 = i + 1;
                color3 = "Am";
            }
          
        }


    }
    /// <summary>
    /// The finronda check means a queued call that still runs after the set has been banked does
    /// nothing. The call that does act also re-arms sonarShine for the next set.
    /// </summary>
    void JuegoParcialTerminado ()
    {
        if(finronda == 1)
        {
            jugada1.sprite = cartaTrans;
            jugada3.sprite = cartaTrans;
            jugada2.sprite = cartaTrans;
            sonarShine = true;
            puntos = puntos + puntosp;
            puntosText.text = puntos.ToString();
            puntospText.text = string.Empty;
            finronda = 0;
            CancelInvoke("JuegoParcialTerminado");

        }
            
    }

    /// <summary>
    /// Lowers tmp by 0.01 per call once more than a second has passed since timer, and stops once
    /// tmp is at or just below zero.
    /// </summary>
    void degradee()
    {
        if(tmp > 0f)
        {
            if (Time.time - timer > 1f )
            {
                tmp = tmp - 0.01f;
            }
        }
    }

    /// <summary>
    /// Marks this card as the one under the current touch, for the long-press branch in Update.
    /// </summary>
    public void EliminarCarta ()
    {
        cartaName = this.gameObject.name;
    }
}
