/*
 * Kills and respawns the player when this trigger, placed under the player object, touches a
 * crusher or a moving platform that pins the player against level geometry. The explosion
 * coroutine hides the player, plays an effect and a sound, and tells the level's state machine
 * that the player died. It then starts the spawn coroutine, which keeps movement off briefly.
 * Start finds the state machine, motor, Jugador component and animated robot by tag, so those
 * tagged objects must exist.
 */
using UnityEngine;
using System.Collections;
public class MuerteCuchillas : MonoBehaviour {
	
	public CharacterController controladorJugador;
	public MaquinaEstados maquinaEstados;
	public EventoJugadorMuerto eventoJugadorMuerto;
	JugadorAplastado jugadorAplastado;
	
	//Para la explosion del jugador
	public GameObject explosionJugadorGO;
	private ParticleSystem explosionJugador;
	private GameObject tempExplosionJugadorGO;

	private Renderer renders;
	
	//Para la botella y todo lo que aparezca y desaparezca
	public GameObject aparicionJugadorGO;
	private ParticleSystem aparicionJugador;
	private GameObject tempAparicionJugadorGO;
	
	private CharacterMotor characterMotor;
	
	private AudioClip sonidoMuerte;
	private Jugador componenteJugador;
	
	private GameObject robotAnimado;
	
	void Start () {
		controladorJugador = transform.parent.GetComponent<CharacterController>();
		// Reports which tags touch the player's left and right sides; OnTriggerEnter reads these.
		jugadorAplastado = transform.parent.GetComponentInChildren<JugadorAplastado>();
		maquinaEstados = GameObject.FindGameObjectWithTag("Nivel").GetComponent<MaquinaEstados>();	
		eventoJugadorMuerto = new EventoJugadorMuerto();
		characterMotor = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterMotor>();
		componenteJugador = GameObject.FindGameObjectWithTag("Player").GetComponent<Jugador>();
		robotAnimado = GameObject.FindGameObjectWithTag("RobotAnimado");
	}
	
	void Update () {
		
	}
	
	IEnumerator EjecutarAparicionJugador(){
		characterMotor.enabled = false;		
		tempAparicionJugadorGO = Instantiate(aparicionJugadorGO, transform.parent.position, transform.parent.rotation) as GameObject;
		aparicionJugador = tempAparicionJugadorGO.GetComponent<ParticleSystem>();
		aparicionJugador.Play();
		Destroy(tempAparicionJugadorGO,aparicionJugador.duration );
		// The motor stays off for a fifth of the particle system's duration; for example, a 2 s
		// effect gives 0.4 s.
		yield return new WaitForSeconds(aparicionJugador.duration/5);

		characterMotor.enabled = true;
		
		
	}
	
	
	IEnumerator EjecutarExplosionJugador(){

		tempExplosionJugadorGO = Instantiate(explosionJugadorGO, transform.parent.position, transform.parent.rotation) as GameObject;
		explosionJugador = tempExplosionJugadorGO.GetComponent<ParticleSystem>();
		explosionJugador.Play();
		Destroy(tempExplosionJugadorGO,explosionJugador.duration);
		
		transform.parent.renderer.enabled = false;
		transform.parent.GetComponent<CharacterMotor>().enabled = false;
		renders = transform.parent.GetComponentInChildren<Renderer>();
		
		if(maquinaEstados.sonido){
			sonidoMuerte = componenteJugador.sonidoMorir;
			// The clip plays at the world origin.
			AudioSource.PlayClipAtPoint(sonidoMuerte,new Vector3(0,0,0));
		}
		
		// A child without a renderer makes this line throw, and the empty catch skips it so the
		// rest still get hidden.
		for(int i=0; i < transform.parent.GetChildCount();i++){
			try{
				transform.parent.GetChild(i).renderer.enabled = false;
			}catch{}
		}
		robotAnimado.GetComponent<SkinnedMeshRenderer>().enabled = false;
		for(int i=0; i < robotAnimado.transform.GetChildCount();i++){
			try{
				robotAnimado.transform.GetChild(i).GetComponent<SkinnedMeshRenderer>().enabled = false;
			}catch{}
			try{
				robotAnimado.transform.GetChild(i).GetComponent<Renderer>().enabled = false;
			}catch{}
		}
		
		// The death event fires a quarter of the way through the explosion. The spawn effect
		// starts 0.05 s after that.
		yield return new WaitForSeconds(explosionJugador.duration / 4);
		maquinaEstados.CambiarEstado(eventoJugadorMuerto);
		
		yield return new WaitForSeconds(0.05f);
		StartCoroutine(EjecutarAparicionJugador());
	}
	
	//PARA LAS PLATAFORMAS MOVILES AL ASTILLARSE
	void OnTriggerEnter(Collider other){
		if(other.tag == "PlataformasMoviles" || other.tag == "Aplastadores"){
			if(other.tag == "PlataformasMoviles"){
				//Se va para la derecha
				if(jugadorAplastado.DevolverTagDerecha() == "ColisionesEscenarios" && other.GetComponent<MovimientoPlataforma>().DevolverEsDerecha()){
					StartCoroutine(EjecutarExplosionJugador());
				}
				//Se va para la izquierda
				if(jugadorAplastado.DevolverTagIzquierda() == "ColisionesEscenarios" && !other.GetComponent<MovimientoPlataforma>().DevolverEsDerecha() && !other.GetComponent<MovimientoPlataforma>().esVertical){
					StartCoroutine(EjecutarExplosionJugador());
				}
			}else{
				// Any contact with a crusher kills the player without a side check.
				StartCoroutine(EjecutarExplosionJugador());
			}
		}
	}
}
