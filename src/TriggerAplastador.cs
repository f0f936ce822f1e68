/*
 * Kills the player when it enters the crusher's trigger during the harmful part of the crusher's
 * motion, then brings it back. OnTriggerEnter starts the explosion coroutine. It hides the player,
 * stops its movement and may play the death sound, then reports the death to the level's state
 * machine after a quarter of the explosion's duration. A moment later it starts the appearance
 * coroutine, which plays the spawn particles and gives back movement after a fifth of their
 * duration.
 */
using UnityEngine;
using System.Collections;

public class TriggerAplastador : MonoBehaviour {
	
	private MaquinaEstados maquinaEstados;
	private EventoJugadorMuerto eventoJugadorMuerto;
	private int direccionAnimacion;
	private Aplastadores componenteAplastador;
	
	public GameObject explosionJugadorGO;
	private GameObject tempExplosionJugadorGO;
	private ParticleSystem explosionJugador;
	private Renderer renders;
	
	public GameObject aparicionJugadorGO;
	private ParticleSystem aparicionJugador;
	private GameObject tempAparicionJugadorGO;
	
	private CharacterMotor characterMotor;
	
	private AudioClip sonidoMorir;
	private Jugador componenteJugador;

	// Use this for initialization
	void Start () {
		
		this.transform.parent.position = new Vector3(this.transform.parent.position.x,this.transform.parent.position.y,-0.0005f);
		// Finds the state machine by the "Nivel" tag and the player's components by the "Player"
		// tag, so both tagged objects must exist when Start runs.
		maquinaEstados = GameObject.FindGameObjectWithTag("Nivel").GetComponent<MaquinaEstados>();
		eventoJugadorMuerto = new EventoJugadorMuerto();
		componenteAplastador = transform.parent.GetComponent<Aplastadores>();
		
		
		characterMotor = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterMotor>();
		componenteJugador = GameObject.FindGameObjectWithTag("Player").GetComponent<Jugador>	();
		
	}
	
	IEnumerator EjecutarAparicionJugador(Collider aValue){
		characterMotor.enabled = false;
		
		tempAparicionJugadorGO = Instantiate(aparicionJugadorGO, aValue.transform.position,aValue.transform.rotation)as GameObject;
		aparicionJugador = tempAparicionJugadorGO.GetComponent<ParticleSystem>();
		aparicionJugador.Play();
		
		// Each spawned particle object removes itself once its system's duration has passed.
		Destroy(tempAparicionJugadorGO,aparicionJugador.duration);
		
		yield return new WaitForSeconds(aparicionJugador.duration/5);
		
		characterMotor.enabled = true;
	}

	IEnumerator EjecutarExplosionJugador(Collider aValue){
		
		tempExplosionJugadorGO = Instantiate(explosionJugadorGO, aValue.transform.position,aValue.transform.rotation)as GameObject;
		explosionJugador = tempExplosionJugadorGO.GetComponent<ParticleSystem>();
		explosionJugador.Play();
		
		Destroy(tempExplosionJugadorGO,explosionJugador.duration);

		aValue.transform.renderer.enabled = false;
		
		aValue.GetComponent<CharacterMotor>().enabled = false;
		renders = aValue.transform.GetComponentInChildren<Renderer>();
		
		if(maquinaEstados.sonido){
			sonidoMorir = componenteJugador.sonidoMorir;
			AudioSource.PlayClipAtPoint(sonidoMorir,new Vector3(0,0,0));
		}
		
		// Child renderers are hidden one by one, because turning off the root renderer does not
		// hide its children.
		for(int i = 0; i < aValue.transform.GetChildCount();i++){
			aValue.transform.GetChild(i).renderer.enabled = false;
		}
		
		yield return new WaitForSeconds(explosionJugador.duration/4);
		maquinaEstados.CambiarEstado(eventoJugadorMuerto);
		
		yield return new WaitForSeconds(0.05f);
		// Started by name so the collider can be passed as the coroutine's single argument.
		StartCoroutine("EjecutarAparicionJugador",aValue);
		
	}
	
	void OnTriggerEnter(Collider other){
		// Kills only while the crusher moves down (2) or before its first leg (0), the same test
		// that Aplastadores.Update uses.
		direccionAnimacion = componenteAplastador.DevolverDireccionAnimacion();
		if(other.tag == "Player" && (direccionAnimacion == 2 || direccionAnimacion == 0)){
			StartCoroutine("EjecutarExplosionJugador",other);
		}
	}

	// Update is called once per frame
	void Update () {
		
	}
}
