using UnityEngine;

//  Esta clase maneja de forma abstracta lo que va a hacer cada estado al aplicarse
//	cada estado va a heredar la clase abtracta para poder hacer cada uno una accion 
// 	particular
public abstract class EstadoAbstracto {
	public Nivel nivel;
	public HUD hud;
	// constructor de la clase que define las variables especiales para todos los estados
	public EstadoAbstracto(){
		nivel = GameObject.FindGameObjectWithTag ("Nivel").GetComponent<Nivel>();
		hud = GameObject.FindGameObjectWithTag ("HUD").GetComponent<HUD> ();
	}
	// Método Abstracto que define para cada estado sus propiedades 
	public abstract void AplicarEstado();
}
