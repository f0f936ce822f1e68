using UnityEngine;

// redefine el timescale para q el juego siga andando en el nivel
public class EstadoJugando : EstadoAbstracto {

	public EstadoJugando(){}

	public override void AplicarEstado ()
	{
		// Sets normal speed again, undoing a pause.
		Time.timeScale = 1;
	}
}
