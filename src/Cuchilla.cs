/*
 * Kills the player when it enters this trigger. It marks the player dead, plays an explosion,
 * hides the player's and the animated robot's renderers, then hands the death event to the level's
 * state machine and plays a spawn effect. Start finds the state machine, player components and
 * robot by tag, so those tagged objects must exist when the blade starts. OnTriggerEnter starts
 * EjecutarExplosionJugador, which ends by starting EjecutarAparicionJugador.
 */
using UnityEngine;
using System.Collections;

public class Cuchilla : MonoBehaviour {
	private MaquinaEstados maquinaEstados;
	private EventoJugadorMuerto eventoJugadorMuerto;
	public GameObject explosionJugadorGO;
	private GameObject tempExplosionJugadorGO;
	private ParticleSystem explosionJugador;
	private Renderer renders;
	public GameObject aparicionJugadorGO;
	private ParticleSystem aparicionJugador;
	private GameObject tempAparicionJugadorGO;
	private CharacterMotor characterMotor;
	private Jugador componenteJugador;
	private AudioClip sonidoMorir;
	private GameObject robotAnimado;



	// Use this for initialization
	void Start () {
		transform.parent.position = new Vector3 (transform.parent.position.x, transform.parent.position.y, -0.0005f);  
		maquinaEstados = GameObject.FindGameObjectWithTag ("Nivel").GetComponent< MaquinaEstados> ();
		eventoJugadorMuerto = new EventoJugadorMuerto ();
		characterMotor = GameObject.FindGameObjectWithTag ("Player").GetComponent < CharacterMotor> ();
		componenteJugador = GameObject.FindGameObjectWithTag ("Player").GetComponent< Jugador> ();
		robotAnimado = GameObject.FindGameObjectWithTag ("RobotAnimado");
	}

	// Realiza la animacion de aparicion 
	IEnumerator EjecutarAparicionJugador(Collider aValue){
		// The motor stays off for a fifth of the effect's duration, so the player cannot move
		// while the spawn effect begins. With a 1 s effect that is 0.2 s, while the effect object
		// lives the full 1 s.
		characterMotor.enabled = false;
		tempAparicionJugadorGO = Instantiate (aparicionJugadorGO, aValue.transform.position, aValue.transform.rotation) as GameObject;
		aparicionJugador = tempAparicionJugadorGO.GetComponent< ParticleSystem> ();
		aparicionJugador.Play ();
		Destroy (tempAparicionJugadorGO, aparicionJugador.duration);
		yield return new WaitForSeconds (aparicionJugador.duration/5);
		characterMotor.enabled = true;
	}
	// ejecuta la animacion de muerte
	IEnumerator EjecutarExplosionJugador(Collider aValue){
		tempExplosionJugadorGO = Instantiate (explosionJugadorGO, aValue.transform.position, aValue.transform.rotation) as GameObject;
		explosionJugador = tempExplosionJugadorGO.GetComponent<ParticleSystem> ();
		explosionJugador.Play ();
		Destroy (tempExplosionJugadorGO, explosionJugador.duration);
		// The player is hidden rather than destroyed, so the death event can still move it and
		// turn its renderers back on.
		aValue.transform.renderer.enabled = false;
		aValue.GetComponent<CharacterMotor> ().enabled = false;
		renders = aValue.transform.GetComponentInChildren< Renderer>();
		if (maquinaEstados.sonido) {
			sonidoMorir = componenteJugador.sonidoMorir;
			AudioSource.PlayClipAtPoint (sonidoMorir, new Vector3 (0, 0, 0));
		}
		// Children without a renderer throw, and the empty catch lets the loop go on to the next
		// child. The robot loops below work the same way.
		for (int i = 0; i < aValue.transform.GetChildCount() ; i++) {
			try{
				aValue.transform.GetChild(i).renderer.enabled = false;
			}catch{}
		}
		robotAnimado.GetComponent<SkinnedMeshRenderer> ().enabled = false;
		for (int i = 0; i < (robotAnimado.transform.GetChildCount() ); i++) {
			try{
				robotAnimado.transform.GetChild(i).GetComponent<SkinnedMeshRenderer>().enabled = false ;
			}catch{}
			try{
				robotAnimado.transform.GetChild(i).GetComponent<Renderer>().enabled = false ;
			}catch{}
		}
		// The state change waits a quarter of the explosion, for example 0.5 s for a 2 s effect,
		// so the burst shows before the player respawns or the level reloads.
		yield return new WaitForSeconds (explosionJugador.duration/4);
		maquinaEstados.CambiarEstado (eventoJugadorMuerto);
		yield return new WaitForSeconds (0.05f);
		// By now the death event has moved the player to its checkpoint, so the spawn effect
		// appears at that new position.
		StartCoroutine ("EjecutarAparicionJugador", aValue);
	}
	// colisiona con el jugador
	void OnTriggerEnter(Collider other){
		if (other.tag == "Player" && !componenteJugador.isDead) {
			// The player counts as dead until the death event respawns it, so a second blade, or
			// this one touching again, starts no second death sequence.
			componenteJugador.isDead = true;
			StartCoroutine ("EjecutarExplosionJugador",other);
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
