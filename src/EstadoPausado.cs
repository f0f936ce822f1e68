using UnityEngine;

// Pausa el juego detiendo el timescale
public class EstadoPausado : EstadoAbstracto {
	
	public EstadoPausado(){}
	
	public override void AplicarEstado ()
	{
		// A zero timescale stops Time.deltaTime based updates and WaitForSeconds coroutines.
		Time.timeScale = 0;
	}
}
