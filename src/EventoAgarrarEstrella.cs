using UnityEngine;

// Evento que maneja la recoleccion de estrellas en el nivel
public class EventoAgarrarEstrella : EstadoAbstracto {
	int idEstrella;
	public EventoAgarrarEstrella(int aIdEstrella){
		idEstrella = aIdEstrella;
	}
	public override void AplicarEstado ()
	{
		// The count never rises above 3.
		if (nivel.estrellasActuales < 3) {
			nivel.estrellasActuales ++;
			nivel.estrellasEnabled[idEstrella-1] = false;
		}
	}
}
