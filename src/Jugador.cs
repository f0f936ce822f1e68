/*
 * Runs the player's health, facing, animation and death-and-respawn cycle. Each frame, Update
 * flips the model's x scale to match the horizontal input and picks an animation clip from the
 * CharacterController's grounded state and velocity. Zones send HacerDanio by message; each call
 * drains health and shrinks the player in proportion to what remains, and once the ratio drops
 * below 0.30, Morir starts the explosion coroutine. That coroutine hides every renderer, sends the
 * death event to the level's state machine, then chains the appearance coroutine that gives
 * control back. Start must run first, since every other method uses the components and tagged
 * objects it caches.
 */
using System.Collections;
using UnityEngine;
[RequireComponent (typeof(CharacterController))]
public class Jugador : MonoBehaviour
{
    public float vidaOriginal;
    public float resistenciaDanio;
    public CharacterController controladorJugador;
    public ParticleEmitter particulasMuerte;
    public ParticleEmitter particulasDanio;
    private float vidaNuevoNivel;
    private float posX;
    private float posY;
    private float posXNuevoNivel;
    private float posYNuevoNivel;
    private float posXCheckpoint;
    private float posYCheckpoint;
    private bool estaSobreVerde;
    private bool estaSobreGris;
    private bool estaSobreRojo;
    private MovimientoJugador movimientoJugador;
    private Vector3 vectorSalto;
    public float vidaActual;
    public Vector3 escalaOriginal;
    public float factorEscalaActual;
    public bool isDead;
    private MaquinaEstados maquinaEstados;
    private EventoJugadorMuerto eventoJugadorMuerto;
    public GameObject aparicionJugadorGO;
    private ParticleSystem aparicionJugador;
    private GameObject tempAparicionJugadorGO;
    private CharacterMotor characterMotor;
    public GameObject explosionJugadorGO;
    private ParticleSystem explosionJugador;
    private GameObject tempExplosionJugadorGO;
    private Renderer renders;
    public AudioClip sonidoAparecer;
    public AudioClip sonidoMorir;
    private Animation robotAnimation;
    public Vector3 escalaActualJugador;
    private Vector3 tempEscalaActualJugador;
    private GameObject jugador;
    private Vector3 vectorMovimiento;
    private GameObject robotAnimado;
    /// <summary>
    /// Holds +1 or -1 and is updated by Update together with the x-scale flip. HacerDanio
    /// multiplies the x scale by it so that shrinking keeps the current facing.
    /// </summary>
    public int signoSentido; // Mira la derecha

    void Start ()
    {
        maquinaEstados = GameObject.FindGameObjectWithTag("Nivel").GetComponent<MaquinaEstados>();
        eventoJugadorMuerto = new EventoJugadorMuerto();
        controladorJugador = this.GetComponent<CharacterController>();
        movimientoJugador = this.GetComponent<MovimientoJugador>();
        characterMotor = this.GetComponent<CharacterMotor>();
        // Baseline for HacerDanio. Each shrink is computed from this original size rather than
        // from the current scale, so repeated damage does not compound.
        escalaOriginal = new Vector3(this.transform.localScale.x,this.transform.localScale.y, this.transform.localScale.z);
        vidaActual = vidaOriginal;
        isDead = false;
        jugador = GameObject.FindGameObjectWithTag("Player");
        robotAnimation = jugador.GetComponentInChildren<Animation>();
        // Working copy of the player's scale: Update negates its x and writes it back, so its sign
        // tracks the facing.
        escalaActualJugador = jugador.transform.localScale;
        vectorMovimiento = new Vector3();
        robotAnimado = GameObject.FindGameObjectWithTag("RobotAnimado");
        signoSentido = 1;
    }

    void Update ()
    {
        vectorMovimiento = new Vector3(Input.GetAxis("Horizontal"),0,0);
        // Flips only when the input sign disagrees with the x-scale sign, so holding a direction
        // does not flip every frame. Zero input keeps the last facing.
        if (vectorMovimiento.x > 0 && escalaActualJugador.x < 0)
        {
            escalaActualJugador.x *= -1;
            signoSentido = 1;
            jugador.transform.localScale = escalaActualJugador;
        }
        if (vectorMovimiento.x < 0 && escalaActualJugador.x > 0)
        {
            escalaActualJugador.x *= -1;
            signoSentido = -1;
            jugador.transform.localScale = escalaActualJugador;
        }
        if (controladorJugador.isGrounded)
        {
            // Only an exactly zero velocity counts as idle; any grounded movement plays the walk
            // clip.
            if(controladorJugador.velocity == Vector3.zero)
            {
                // The IsPlaying guard stops the clip from restarting on every frame, which would
                // freeze it on its first frame.
                if(!robotAnimation.IsPlaying("IdleAnimation"))
                    robotAnimation.Play("IdleAnimation",PlayMode.StopAll);
            }
            else
            {
                if(!robotAnimation.IsPlaying("WalkAnimation"))
                    robotAnimation.Play("WalkAnimation",PlayMode.StopAll);
            }
        }
        else
        {
            // In the air, a positive y velocity plays the rising clip, and zero or negative plays
            // the falling clip.
            if(controladorJugador.velocity.y > 0f)
            {
                if(!robotAnimation.IsPlaying("JumpUpAnimation"))
                    robotAnimation.Play("JumpUpAnimation",PlayMode.StopAll);
            }
            else
            {
                if(!robotAnimation.IsPlaying("JumpDownAnimation"))
                    robotAnimation.Play("JumpDownAnimation",PlayMode.StopAll);
            }
        }
    }

    private IEnumerator EjecutarAparicionJugador()
    {
        // The motor stays off while the respawn effect plays. Control returns after a fifth of its
        // duration: for example, a 2 s effect gives control back after 0.4 s.
        characterMotor.enabled = false;
        tempAparicionJugadorGO = Instantiate(aparicionJugadorGO,new Vector3(transform.position.x,transform.position.y,transform.position.z),transform.rotation) as GameObject;
        aparicionJugador = tempAparicionJugadorGO.GetComponent<ParticleSystem>();
        aparicionJugador.Play();
        Destroy(tempAparicionJugadorGO, aparicionJugador.duration);
        // Re-reads the scale from the transform so that the next flip in Update starts from
        // whatever scale the player has after respawn.
        escalaActualJugador = jugador.transform.localScale;
        yield return new WaitForSeconds(aparicionJugador.duration/5.0f);
        characterMotor.enabled = true;
    }

    private IEnumerator EjecutarExplosionJugador()
    {
        tempExplosionJugadorGO = Instantiate(explosionJugadorGO,new Vector3(transform.position.x,transform.position.y,transform.position.z), transform.rotation) as GameObject;
        explosionJugador = tempExplosionJugadorGO.GetComponent<ParticleSystem>();
        explosionJugador.Play();
        Destroy(tempExplosionJugadorGO, explosionJugador.duration);
        // Hides the body and disables the motor first, so the player vanishes and cannot move
        // while the explosion plays.
        renderer.enabled = false;
        transform.GetComponent<CharacterMotor>().enabled = false;
        renders = transform.GetComponentInChildren<Renderer>();
       
        if (maquinaEstados.sonido)
        {
            AudioSource.PlayClipAtPoint(sonidoMorir,new Vector3(0,0,0));
        }
        
        // Hides each child's renderer. The try/catch swallows the exception thrown for a child
        // without a Renderer, so the loop still reaches the remaining children.
        for(int i = 0; i < transform.GetChildCount (); i++)
        {
            try
            {
                transform.GetChild(i).renderer.enabled = false; //Por el BoxCollider -> MapaDatos
            }
            catch(System.Exception e)
            {
            }
        }
        // The animated robot and its children are hidden too, with separate try blocks so that a
        // missing SkinnedMeshRenderer does not skip the plain Renderer on the same child.
        robotAnimado.GetComponent<SkinnedMeshRenderer>().enabled = false;
        for(int i = 0; i < robotAnimado.transform.GetChildCount (); i++)
        {
            try
            {
                robotAnimado.transform.GetChild(i).GetComponent<SkinnedMeshRenderer>().enabled = false;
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
        // The state machine is told of the death after a third of the explosion, for example 0.5 s
        // for a 1.5 s effect. The respawn effect then starts 0.05 s later.
        yield return new WaitForSeconds(explosionJugador.duration/3.0f);
        maquinaEstados.CambiarEstado(eventoJugadorMuerto);
        yield return new WaitForSeconds(0.05f);
        StartCoroutine(EjecutarAparicionJugador());
    }

    public void Saltar()
    {
        if (controladorJugador.isGrounded)
        {
        }
    }

    public void GrabarCheckpoint()
    {
    }

    void CargarCheckpoint()
    {
    }

    void IniciarNivel()
    {
    }

    void HacerDanio()
    {
        // Once dead, further damage messages are ignored, so a second explosion cannot start.
        if (!isDead)
        {
            escalaActualJugador = jugador.transform.localScale;
            
            // Scaled by Time.deltaTime, so the loss is about resistenciaDanio health per second of
            // contact, whatever the call rate.
            vidaActual = vidaActual - (resistenciaDanio * Time.deltaTime);
            
            factorEscalaActual = vidaActual / vidaOriginal;
            
            // Example: with vidaOriginal 100 and 45 health left, the factor is 0.45 and the player
            // is drawn at 45% size. At 29 the factor is 0.29 and Morir runs instead.
            if (factorEscalaActual >= 0.30f)
            {
                transform.localScale = new Vector3(escalaOriginal.x * factorEscalaActual * signoSentido,escalaOriginal.y * factorEscalaActual,escalaOriginal.z * factorEscalaActual);
            }
            else
            {
                Morir();
            }
        }
    }

    /// <summary>
    /// Sent by the green zone: true while the player stays in it, false when it leaves.
    /// </summary>
    void IsJumping(bool aValue)
    {
        characterMotor.jumping.enabled = aValue;
    }

    void Morir()
    {
        // Set before the coroutine starts, so HacerDanio stops at once.
        isDead = true;
        StartCoroutine(EjecutarExplosionJugador());
    }
}
