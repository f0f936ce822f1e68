/*
 * Damage zone: while a Player-tagged collider stays inside, it sends HacerDanio every trigger step
 * and repeats its AudioSource clip once per clip length. Entering and leaving fade the point light
 * between 0 and 1 over 0.25 s through iTween, which calls InterpolarLuz with each value.
 */
using UnityEngine;

public class JugadorSobreRojo : MonoBehaviour
{
    //si el jugador cae en esta zona se le reduce la vida
    public Light pointLight;
    private float coolDown;
    private MaquinaEstados maquinaEstados;
    private Jugador componenteJugador;
    
    void Start ()
    {
        transform.parent.position = new Vector3(transform.parent.position.x,transform.parent.position.y,-0.001f);
        pointLight.intensity = 0f;
        maquinaEstados = GameObject.FindGameObjectWithTag("Nivel").GetComponent<MaquinaEstados>();
        componenteJugador =  GameObject.FindGameObjectWithTag("Player").GetComponent<Jugador>();
    }

    void Update ()
    {
    }
        
    void OnTriggerStay(Collider other)
    {
        
        if (other.tag == "Player")
        {
            other.SendMessage("HacerDanio");
            if (maquinaEstados.sonido)
            {
                // coolDown wraps to 0 after one clip length, so the clip replays about once per
                // clip, for example every 0.8 s for a 0.8 s clip. No sound starts once the
                // player's scale factor is below 0.30.
                if (coolDown > (audio.clip.length))
                {
                    coolDown = 0f;
                }
                if (coolDown == 0f && componenteJugador.factorEscalaActual >= 0.30f)
                {
                    audio.Play();
                }
            }
            // Advances even when sound is off.
            coolDown += Time.deltaTime;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            iTween.ValueTo(gameObject, iTween.Hash("from", 0.0f, "to", 1.0f, "time", 0.25f, "easetype", "easeInOutSine", "onupdate", "InterpolarLuz"));
        }
    }
    
    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            iTween.ValueTo(gameObject,iTween.Hash("to",0.0f,"from",1.0f,"time",0.25f,"easetype","easeInOutSine","onupdate","InterpolarLuz"));
            audio.Stop();
            // Reset on exit so that the sound starts at once on the next entry.
            coolDown = 0f;
        }
    }

    void InterpolarLuz(float aValue)
    {
        pointLight.intensity = aValue;
    }
}
