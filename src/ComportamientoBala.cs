/*
 * Moves a projectile in a straight line in world space and destroys it once it is farther from its
 * origin than the maximum distance. Nothing moves until InicializarBala stores the origin,
 * direction, speed and range, places the object and sets the flag.
 */
using UnityEngine;

public class ComportamientoBala : MonoBehaviour {
	
	private Vector3 posicionOrigen;
	private Vector3 direccionMovimiento;
	private float velocidad;
	private float distanciaMaxima;
	private bool balaInicializada;
	
	// Use this for initialization
	void Start () {
	}
	
	void FixedUpdate () {
		if (balaInicializada) {
			
			// The direction is not normalized, so its length scales the given speed.
			transform.Translate(direccionMovimiento * velocidad * Time.deltaTime, Space.World);
			
			if (Vector3.Distance(posicionOrigen,transform.position) > distanciaMaxima) {
				Destroy(this.gameObject);
			}
		}
	}
	
	void Update() {
	}
	
	public void InicializarBala(Vector3 aPosicionOrigen,Vector3 aDireccionMovimiento,float aVelocidad,float aDistanciaMaxima) {
		posicionOrigen = aPosicionOrigen;
		direccionMovimiento = aDireccionMovimiento;
		velocidad = aVelocidad;
		distanciaMaxima = aDistanciaMaxima;
		
		transform.position = aPosicionOrigen;
		
		balaInicializada = true;
	}
}
