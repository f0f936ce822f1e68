/*
 * Detects when the player is crushed, reports what is beside it, and drives the robot's small
 * cosmetic animations. The script works through its parent transform and through the Player-tagged
 * object. Each FixedUpdate casts a ray down to record the tag under the feet, and short rays left
 * and right to record side tags, which other code reads through
 * DevolverTagIzquierda/DevolverTagDerecha. Wall contact and a random timer play a lateral sound
 * with the laser animation. OnTriggerStay takes the tag of whatever touches the trigger as the
 * head contact. While grounded, certain head/feet tag pairs start an explosion-and-respawn
 * sequence like Jugador's, guarded by the jugadorMuerto latch.
 */
using System.Collections;
using UnityEngine;

public class JugadorAplastado : MonoBehaviour
{
    public CharacterController controladorJugador;
    private RaycastHit hitDown;
    private RaycastHit hitRight;
    private RaycastHit hitLeft;
    private string jugadorCabeza;
    /// <summary>
    /// Starting feet tag, used until the first downward raycast hits something.
    /// </summary>
    private string jugadorPies = "ColisionesEscenarios";
    /// <summary>
    /// An empty string means nothing on the layer mask was found within 0.2 units on that side.
    /// </summary>
    private string jugadorDerecha = string.Empty;
    private string jugadorIzquierda = string.Empty;
    private MovimientoPlataforma plataformaMovil;
    private MovimientoPlataforma plataformaMovilPies;
    private Aplastadores baseAplastadores;
    ///Para mostrar eventos de muerte y todo lo relacionado
    private MaquinaEstados maquinaEstados;
    private EventoJugadorMuerto eventoJugadorMuerto;
    /// <summary>
    /// Used only by the lateral raycasts; the downward ray is cast without a mask.
    /// </summary>
    private int layerMask;
    public bool jugadorMuerto;
    public GameObject explosionJugadorGO;
    private ParticleSystem explosionJugador;
    private GameObject tempExplosionJugadorGO;
    public GameObject aparicionJugadorGO;
    private ParticleSystem aparicionJugador;
    private GameObject tempAparicionJugadorGO;
    private CharacterMotor characterMotor;
    private Jugador componenteJugador;
    private AudioClip sonidoMorir;
    private float coolDown;
    private Renderer renders;
    public AudioClip lateralSound1;
    public AudioClip lateralSound2;
    public AudioClip lateralSound3;
    /// <summary>
    /// Seconds since the last lateral sound. It grows, up to 5, only while neither side touches
    /// anything, so staying against a wall does not retrigger the sound.
    /// </summary>
    private float coolDownLateralSound;
    private float coolDownRandomSound;
    /// <summary>
    /// Threshold for the ambient lateral sound: 12–20 s for the first one, then 8–12 s after each.
    /// </summary>
    private float timeRandomSound;
    public GameObject laserAnimationGO;
    private GameObject laserAnimation;
    private Uni2DSprite laserSprite;
    private Uni2DSpriteAnimation laserSpriteAnimation;
    public GameObject eyesAnimationGO;
    private GameObject eyesAnimation;
    private Uni2DSprite eyesSprite;
    private Uni2DSpriteAnimation eyesSpriteAnimation;
    private float coolDownEyes;
    /// <summary>
    /// Random gap of 0.25–3 s before the next eye blink, redrawn after each blink.
    /// </summary>
    private float coolDownRandomEyes;
    public GameObject lightBodyAnimationGO;
    private GameObject lightBodyAnimation;
    private Uni2DSprite lightBodySprite;
    private Uni2DSpriteAnimation lightBodySpriteAnimation;
    private GameObject robotAnimado;
    void Start ()
    {
        maquinaEstados = GameObject.FindGameObjectWithTag("Nivel").GetComponent<MaquinaEstados>();
        eventoJugadorMuerto = new EventoJugadorMuerto();
        controladorJugador = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterController>();
        layerMask = 15;
        jugadorMuerto = false;
        coolDown = 0f;
        characterMotor = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterMotor>();
        componenteJugador = GameObject.FindGameObjectWithTag("Player").GetComponent<Jugador>();
        coolDownLateralSound = 0f;
        coolDownRandomSound = 0f;
        timeRandomSound = Random.Range(12f,20f);
        // Laser sprite placed at an offset of 0.28 in x and -0.1 in z from the parent, then
        // parented so that it moves with the player.
        laserAnimation = Instantiate(laserAnimationGO,new Vector3(gameObject.transform.parent.position.x + 0.28f,gameObject.transform.parent.position.y,gameObject.transform.parent.position.z - 0.1f),gameObject.transform.parent.rotation) as GameObject;
        laserAnimation.transform.parent = gameObject.transform.parent;
        laserSprite = laserAnimation.GetComponent<Uni2DSprite>();
        laserSpriteAnimation = laserSprite.spriteAnimation;
        robotAnimado = GameObject.FindGameObjectWithTag("RobotAnimado");
        // The eyes and body light are positioned from robotAnimado's position and parented to it,
        // so they follow the animated model.
        eyesAnimation = Instantiate(eyesAnimationGO,new Vector3(robotAnimado.transform.position.x + 0.03f,robotAnimado.transform.position.y + 0.11f,gameObject.transform.parent.position.z - 0.1f),gameObject.transform.parent.rotation) as GameObject;
        eyesAnimation.transform.parent = robotAnimado.transform;
        eyesSprite = eyesAnimation.GetComponent<Uni2DSprite>();
        eyesSpriteAnimation = eyesSprite.spriteAnimation;
        coolDownEyes = 0f;
        coolDownRandomEyes = Random.Range(0.25f,3f);
        lightBodyAnimation = Instantiate(lightBodyAnimationGO,new Vector3(robotAnimado.transform.position.x + 0.019f,robotAnimado.transform.position.y - 0.113f,gameObject.transform.parent.position.z - 0.1f),gameObject.transform.parent.rotation) as GameObject;
        lightBodyAnimation.transform.parent = robotAnimado.transform;
        lightBodySprite = lightBodyAnimation.GetComponent<Uni2DSprite>();
        lightBodySpriteAnimation = lightBodySprite.spriteAnimation;
        // The body light starts once here; the eyes and laser are played on demand from
        // FixedUpdate and PlayLateralSound.
        lightBodySpriteAnimation.Play();
    }

    void Update ()
    {
        coolDown += Time.deltaTime;
        // Timers advance in Update and are consumed in FixedUpdate.
        coolDownEyes += Time.deltaTime;
    }
    
    private IEnumerator EjecutarAparicionJugador()
    {
        characterMotor.enabled = false;
        // Same respawn sequence as in Jugador, but placed at the parent's position, since this
        // script sits on a child object.
        tempAparicionJugadorGO = Instantiate(aparicionJugadorGO,new Vector3(transform.parent.position.x,transform.parent.position.y,transform.parent.position.z),transform.parent.rotation) as GameObject;
        aparicionJugador = tempAparicionJugadorGO.GetComponent<ParticleSystem>();
        aparicionJugador.Play();
        Destroy(tempAparicionJugadorGO, aparicionJugador.duration);
        yield return new WaitForSeconds(aparicionJugador.duration/5.0f);
        characterMotor.enabled = true;
    }
    
    private IEnumerator EjecutarExplosionJugador()
    {
        tempExplosionJugadorGO = Instantiate(explosionJugadorGO,new Vector3(transform.parent.position.x,transform.parent.position.y,transform.parent.position.z), transform.parent.rotation) as GameObject;
        explosionJugador = tempExplosionJugadorGO.GetComponent<ParticleSystem>();
        explosionJugador.Play();
        Destroy(tempExplosionJugadorGO, explosionJugador.duration);
        transform.parent.GetComponent<Renderer>().enabled = false;
        transform.parent.GetComponent<CharacterMotor>().enabled = false;
        renders = transform.parent.GetComponentInChildren<Renderer>();
        
        if (maquinaEstados.sonido)
        {
            // The death clip is taken from the Jugador component on the Player object.
            sonidoMorir = componenteJugador.sonidoMorir;
            AudioSource.PlayClipAtPoint(sonidoMorir,new Vector3(0,0,0));
        }
        // Each child's Renderer is hidden, and exceptions for children without one are swallowed
        // so the loop continues.
        for(int i = 0; i < transform.parent.GetChildCount (); i++)
        {
            try
            {
                transform.parent.GetChild(i).GetComponent<Renderer>().enabled = false; //Por el BoxCollider -> MapaDatos
            }
            catch(System.Exception e)
            {
            }
        }
        robotAnimado.GetComponent<SkinnedMeshRenderer>().enabled = false;
        for(int i = 0; i < robotAnimado.transform.GetChildCount (); i++)
        {
            try
            {
                robotAnimado.transform.GetChild(i).GetComponent<SkinnedMeshRenderer>().enabled = false; //Por el BoxCollider -> MapaDatos
            }
            catch(System.Exception e)
            {}
            try
            {
                robotAnimado.transform.GetChild(i).GetComponent<Renderer>().enabled = false;
            }
            catch(System.Exception e)
            {}
        }
        // Notifies the state machine after a quarter of the explosion's duration, for example 0.5
        // s for a 2 s effect, and respawns 0.05 s after that.
        yield return new WaitForSeconds(explosionJugador.duration/4.0f);
        maquinaEstados.CambiarEstado(eventoJugadorMuerto);
        yield return new WaitForSeconds(0.05f);
        StartCoroutine(EjecutarAparicionJugador());
    }

    private void PlayLateralSound()
    {
        if (maquinaEstados.sonido)
        {
            // The int overload of Random.Range excludes its upper bound, so this picks 1, 2 or 3,
            // one per clip.
            int randomSound = Random.Range(1,4);
            switch(randomSound)
            {
            case 1:
                AudioSource.PlayClipAtPoint(lateralSound1,new Vector3(0,0,0),0.45f);
                break;
            case 2:
                AudioSource.PlayClipAtPoint(lateralSound2,new Vector3(0,0,0),0.45f);
                break;
            case 3:
                AudioSource.PlayClipAtPoint(lateralSound3,new Vector3(0,0,0),0.45f);
                break;
            }
        }
        // The laser animation plays even when sound is off.
        laserSpriteAnimation.Play();
    }

    void FixedUpdate()
    {
        // Blinks once the accumulated time passes the random gap, then draws a new gap and
        // restarts the count.
        if (coolDownEyes > coolDownRandomEyes)
        {
            coolDownRandomEyes = Random.Range(0.25f,3f);
            eyesSpriteAnimation.Play();
            coolDownEyes = 0f;
        }
        // The downward ray reaches 1000 units; if it hits nothing, the previous feet tag is kept.
        if (Physics.Raycast(controladorJugador.transform.position,-Vector3.up,out hitDown, 1000.0f))
        {
            jugadorPies = hitDown.collider.tag;
        }
        if (Physics.Raycast(controladorJugador.transform.position,Vector3.right,out hitRight, 0.2f,layerMask))
        {
            jugadorDerecha = hitRight.collider.tag;
            // Both sides share one cooldown. After a sound plays it resets to 0 and only refills
            // away from walls, so the next wall sound needs 5 s of free movement.
            if (coolDownLateralSound >= 5f)
            {
                coolDownLateralSound = 0f;
                 PlayLateralSound();
            }
        }
        if (Physics.Raycast(controladorJugador.transform.position,Vector3.left,out hitLeft, 0.2f,layerMask))
        {
            jugadorIzquierda = hitLeft.collider.tag;
            if (coolDownLateralSound >= 5f)
            {
                coolDownLateralSound = 0f;
                PlayLateralSound();
            }
        }
        // Casts both side rays again; only when neither hits are the side tags cleared and the
        // timers advanced.
        if (!Physics.Raycast(controladorJugador.transform.position,Vector3.left,out hitLeft, 0.2f,layerMask) && !Physics.Raycast(controladorJugador.transform.position,Vector3.right,out hitRight, 0.2f,layerMask))
        {
            jugadorIzquierda = string.Empty;
            jugadorDerecha = string.Empty;
            if (coolDownLateralSound < 5f)
            {
                coolDownLateralSound += Time.deltaTime;
            }
            // The ambient sound counts up only while no wall is touched. When the count reaches
            // the threshold, the sound plays and an 8–12 s threshold is drawn.
            if (coolDownRandomSound < timeRandomSound)
            {
                coolDownRandomSound += Time.deltaTime;
            }
            else
            {
                PlayLateralSound();
                timeRandomSound = Random.Range(8f,12f);
                coolDownRandomSound = 0f;
            }
        }
    }
    
    public string DevolverTagIzquierda()
    {
        return jugadorIzquierda;
    }
    
    public string DevolverTagDerecha()
    {
        return jugadorDerecha;
    }
    
    void OnTriggerStay(Collider other)
    {
        // The head tag is whatever collider is inside the trigger this step. It is stored even
        // after death but then unused.
        jugadorCabeza = other.tag;
        if (!jugadorMuerto)
        {
            if (controladorJugador.isGrounded)
            {
                // Crush cases, all requiring the player to be grounded: scenery on the head while
                // the feet are on a crusher; a crusher on both head and feet; a moving platform on
                // the head while standing on scenery whose animation has finished.
                if (jugadorCabeza == "ColisionesEscenarios" && jugadorPies == "Aplastadores")
                {
                    StartCoroutine(EjecutarExplosionJugador());
                    // Latch set as soon as the explosion starts, so later trigger steps cannot
                    // start another; this file never resets it.
                    jugadorMuerto = true;
                }
                if (jugadorCabeza == "Aplastadores")
                {
                    if (jugadorPies == "Aplastadores")
                    {
                        StartCoroutine(EjecutarExplosionJugador());
                        jugadorMuerto = true;
                    }
                }
                if (jugadorCabeza == "PlataformasMoviles" && jugadorPies == "ColisionesEscenarios")
                {
                    plataformaMovil = other.GetComponent<MovimientoPlataforma>();
                    // Contact with a moving platform kills only once that platform reports that
                    // its animation is finished.
                    if (plataformaMovil.DevolverAnimacionTerminada())
                    {
                        StartCoroutine(EjecutarExplosionJugador());
                        jugadorMuerto = true;
                    }
                }
            }
        }
    }
}
