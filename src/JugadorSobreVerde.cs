/*
 * Jump zone: while a Player-tagged collider stays inside, it sends IsJumping(true) every trigger
 * step, and IsJumping(false) on exit, which Jugador uses to switch the CharacterMotor's jumping on
 * and off. On entry the point light fades from 0 to 0.5 over 0.25 s through iTween's InterpolarLuz
 * callback, and the sound plays if enabled; on exit the light fades back to 0.
 */
using UnityEngine;

public class JugadorSobreVerde : MonoBehaviour
{
    public Light pointLight;
    private MaquinaEstados maquinaEstados;
    
    void Start ()
    {
        transform.parent.position = new Vector3(transform.parent.position.x,transform.parent.position.y,-0.001f);
        pointLight.intensity = 0f;
        maquinaEstados = GameObject.FindGameObjectWithTag("Nivel").GetComponent<MaquinaEstados>();
    }

    void Update ()
    {
    }
    
    void OnTriggerStay(Collider other)
    {
        if (other.tag == "Player")
        {
            // Re-sent on every stay rather than once on entry, so jumping stays enabled while the
            // player is inside even if another source turned it off.
            other.SendMessage("IsJumping",true);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            other.SendMessage("IsJumping",false);
            iTween.ValueTo(gameObject, iTween.Hash("to", 0.0f, "from", 0.5f, "time", 0.25f, "easetype",
                                                   "easeInOutSine", "onupdate", "InterpolarLuz"));
            
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            iTween.ValueTo(gameObject,iTween.Hash("from",0.0f,"to",0.5f,"time",0.25f,"easetype","easeInOutSine","onupdate","InterpolarLuz"));
            if (maquinaEstados.sonido)
            {
                audio.Play();
            }
        }
    }

    void InterpolarLuz(float aValue)
    {
        pointLight.intensity = aValue;
    }    
}
