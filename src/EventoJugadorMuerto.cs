/*
 * Respawns the player after a death. If the level holds a checkpoint, it restores the saved
 * position, scale, facing, renderers, dead flags and health, and reverts stars collected since
 * that checkpoint. Otherwise it switches the state machine to a restart that reloads the level.
 * The player objects are looked up by tag each time it is applied.
 */
using UnityEngine;

// Evento que maneja la muerte del jugador redefiniendo la posicion del jugador
public class EventoJugadorMuerto : EstadoAbstracto {
	private EventoAgarrarCheckPoint ultimoCheckpoint;
	private GameObject jugador;
	private EstadoReiniciado estadoReiniciado;
	private MaquinaEstados maquinaEstados ;
	private GameObject[] estrellas;
	private bool[] estrellasVisibles;
	private Jugador componenteJugador;
	private Renderer renders;
	private JugadorAplastado jugadorAplastado;
	private AudioClip sonidoAparecer;
	private GameObject robotAnimado;
	private Vector3 localScale;

	public EventoJugadorMuerto(){}
	
	private void IniciarEventoJugadorMuerto(){
		jugador = GameObject.FindGameObjectWithTag ("Player");
		componenteJugador = jugador.GetComponent< Jugador> ();
		ultimoCheckpoint = new EventoAgarrarCheckPoint ();
		ultimoCheckpoint = nivel.myCheckPoint;
		// This is the checkpoint's own array, not a copy, so it holds exactly what was saved
		// there.
		estrellasVisibles = ultimoCheckpoint.estrellasVisibles;
		jugadorAplastado = jugador.GetComponentInChildren<JugadorAplastado>();
		sonidoAparecer = componenteJugador.sonidoAparecer;
		maquinaEstados = GameObject.FindGameObjectWithTag("Nivel").GetComponent< MaquinaEstados>();
		robotAnimado = GameObject.FindGameObjectWithTag ("RobotAnimado");

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	// Metodo que ordena las estrellas por su id
	private void OrdenarEstrellas(GameObject[] estrellasOrdenar){
		// Sorts in place by ascending idEstrella. Ids 3,1,2 become 1,3,2 at i=1 and 1,2,3 at i=2.
		// With ids 1 to 3, the star at index i then has id i+1, matching the idEstrella-1 slot
		// that EventoAgarrarEstrella clears.
		for (int i = 0; i<estrellasOrdenar.Length; i++) {
			for (int j = 0; j<i; j++) {
				if(estrellasOrdenar[i].GetComponent<Estrella>().idEstrella< estrellasOrdenar[j].GetComponent<Estrella>().idEstrella){
					GameObject temp = estrellasOrdenar[i];
					estrellasOrdenar[i]=estrellasOrdenar[j];
					estrellasOrdenar[j]=temp;
				}
			}
		}
	}
	
	public override void AplicarEstado ()
	{
		// Checkea si hay algun checkpoint definido
		if (nivel.myCheckPoint != null) {
			IniciarEventoJugadorMuerto();
			// resetea la posicion y la escala
			jugador.transform.position = ultimoCheckpoint.posicionJugador;
			jugador.transform.localScale = ultimoCheckpoint.escalaJugador;
			componenteJugador.escalaActualJugador = ultimoCheckpoint.escalaJugador;
			// cambia el sentido del jugador 
			if(ultimoCheckpoint.escalaJugador.x > 0){
				componenteJugador.signoSentido = 1;
			}
			if(ultimoCheckpoint.escalaJugador.x < 0){
				componenteJugador.signoSentido = -1;
			}
			// Activa todos los renders 
			jugador.renderer.enabled = true;
			renders = jugador.GetComponentInChildren<Renderer>();
			for(int i = 0;i<jugador.transform.GetChildCount();i++){
				try{
					jugador.transform.GetChild(i).renderer.enabled = true;
				}catch{}
			}
			robotAnimado.GetComponent<SkinnedMeshRenderer>().enabled = true;
			for (int i = 0; i < (robotAnimado.transform.GetChildCount ()); i++) {
				try{
					robotAnimado.transform.GetChild(i).GetComponent<SkinnedMeshRenderer>().enabled = true ;
				}catch{}
				try{
					robotAnimado.transform.GetChild(i).GetComponent<Renderer>().enabled = true ;
				}catch{}
			}
			// Clearing these flags is what lets a blade start a new death sequence.
			jugadorAplastado.jugadorMuerto = false;
			componenteJugador.isDead = false;
			jugador.GetComponent<CharacterMotor>().enabled = true;
			if(maquinaEstados.sonido){
				AudioSource.PlayClipAtPoint(sonidoAparecer,new Vector3(0,0,0));
			}
			// The sign of x only encodes facing, so it is dropped before health is scaled. For
			// example, an x of -0.5 with escalaOriginal.x 1 and vidaOriginal 100 gives vidaActual
			// 50.
			localScale = jugador.transform.localScale;
			if(localScale.x < 0){
				localScale.x *= -1;
			}
			componenteJugador.vidaActual = ((localScale.x/componenteJugador.escalaOriginal.x) * componenteJugador.vidaOriginal) ;
			// tomamos las estrellas
			estrellas = GameObject.FindGameObjectsWithTag("Estrella");
			OrdenarEstrellas(estrellas);
			for (int i = 0; i< estrellas.Length; i++) {
				// A star is reverted only when its saved flag differs from the current one,
				// meaning it was collected after the checkpoint. Stars already collected at the
				// checkpoint stay collected. Revertir lowers nivel.estrellasActuales by one for
				// each reverted star.
				if(estrellasVisibles[i] != nivel.estrellasEnabled[i]){
					estrellas[i].GetComponent<Estrella>().Revertir();
					nivel.estrellasEnabled[i] = true;
				}
			}	
		}else{
			// si llegaste al escenario pero no tocaste el primer checkpoint revierto el nivel para empezar de nuevo
			maquinaEstados = GameObject.FindGameObjectWithTag("Nivel").GetComponent< MaquinaEstados>();
			estadoReiniciado = new EstadoReiniciado();
			maquinaEstados.CambiarEstado(estadoReiniciado);
		}
	}
}
