using UnityEngine;

// Reinicia el juego cargando el mismo nivel y restaurando el timescale
public class EstadoReiniciado : EstadoAbstracto {
	
	public EstadoReiniciado(){}
	
	public override void AplicarEstado ()
	{
		// The timescale must be restored before reloading, since a paused value would otherwise
		// carry into the new level.
		Time.timeScale = 1;
		Application.LoadLevel(nivel.DevolverNombreNivel());
	}
}
