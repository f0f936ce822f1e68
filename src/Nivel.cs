/*
 * Prepares a level by resetting its saved star count in PlayerPrefs from -1 to 0. It also plays
 * the player's spawn effect while movement is briefly disabled.
 */
using UnityEngine;
using System.Collections;

public class Nivel : MonoBehaviour {

	public int estrellasActuales;
	public int estrellasGuardadasTemporalmente;
	public int estrellasGuardadas;
	public string nombreNivel;
	public EventoAgarrarCheckPoint myCheckPoint;

	private GameObject tempAparicionJugadorGO;
	private ParticleSystem aparicionJugador;
	
	private GameObject jugador;
	private CharacterMotor characterMotor;
	public bool[] estrellasEnabled = new bool[3]{true,true,true};
	private Jugador componenteJugador;
	void Start () {
		// The key is Estrellas plus the level name. A missing key reads as 0 and is left alone;
		// only a stored -1 is rewritten.
		if(PlayerPrefs.GetInt("Estrellas"+nombreNivel) == -1){
			PlayerPrefs.SetInt("Estrellas"+nombreNivel,0);
		}
		jugador = GameObject.FindGameObjectWithTag("Player");
		characterMotor = jugador.GetComponent<CharacterMotor>();
		componenteJugador = jugador.GetComponent<Jugador>();
		
		
		StartCoroutine(EjecutarAparicionJugador());
	}
	

	
	public string DevolverNombreNivel(){
		return nombreNivel;
	}
	
	
	public IEnumerator EjecutarAparicionJugador(){
		characterMotor.enabled = false;		
		tempAparicionJugadorGO = Instantiate(componenteJugador.aparicionJugadorGO, jugador.transform.position, jugador.transform.rotation) as GameObject;
		aparicionJugador = tempAparicionJugadorGO.GetComponent<ParticleSystem>();
		// Play(true) also starts child particle systems. The instance is destroyed after one
		// duration, and movement resumes after a fifth of it.
		aparicionJugador.Play(true);
		Destroy(tempAparicionJugadorGO,aparicionJugador.duration );
		yield return new WaitForSeconds(aparicionJugador.duration/5);

		characterMotor.enabled = true;
		
		
	}
	// Update is called once per frame
	void Update () {
	
	}
}
