/*
 * Records a checkpoint. When applied, it stores the player's current position and scale and which
 * stars are still uncollected, then registers itself on the level so a later death can restore
 * them.
 */
using UnityEngine;

// Evento agarrar checkpoint que redefine los nuevos parametros de checkpoint en el nivel actual
public class EventoAgarrarCheckPoint : EstadoAbstracto {
	public Vector3 posicionJugador;
	public Vector3 escalaJugador;
	public GameObject jugador; 
	public bool[] estrellasVisibles = {true,true,true} ;

	public EventoAgarrarCheckPoint(){}

	private void IniciarEventoAgarrarCheckPoint(){
		jugador = GameObject.FindGameObjectWithTag ("Player");
		posicionJugador = new Vector3 ();
		escalaJugador = new Vector3 ();
	}
	
	public override void AplicarEstado ()
	{
		IniciarEventoAgarrarCheckPoint ();
		posicionJugador = jugador.transform.position;
		escalaJugador = jugador.transform.localScale;
		// The values are copied into this object's own array, so stars collected after the
		// checkpoint leave the snapshot unchanged.
		estrellasVisibles [0] = nivel.estrellasEnabled [0];
		estrellasVisibles [1] = nivel.estrellasEnabled [1];
		estrellasVisibles [2] = nivel.estrellasEnabled [2];
		nivel.myCheckPoint = this;
	}
}
