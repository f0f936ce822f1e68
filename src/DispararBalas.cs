/*
 * Spawns bullets from this object in bursts of balasPorCartucho shots spaced tiempoEntreBala
 * seconds apart, then pauses tiempoEnfriamiento seconds before the count resets. Each bullet gets
 * a ComportamientoBala set up with the start position, direction, speed and maximum distance.
 */
using UnityEngine;

public class DispararBalas : MonoBehaviour {
	public float tiempoEntreBala;
	public float tiempoEnfriamiento;
	public int balasPorCartucho;
	public GameObject balasMolde;
	public float velocidadBala;
	public float distanciaMaxima;
	private Vector3 direccionDisparo;
	private bool estaEnfriando;
	private int contadorBalasDisparadas;
	private float tiempoActualEntreBala;
	private float tiempoActualEnfriamiento;
	GameObject cloneBala; 
	ComportamientoBala comportamientoBala;

	// Use this for initialization
	void Start () {
		direccionDisparo = transform.right;
		tiempoActualEntreBala = 0;
		contadorBalasDisparadas = 0;
		estaEnfriando = false;
	}
	
	// Update is called once per frame
	void Update () {
		// This timer keeps growing during the cooldown, so the first shot after a reset fires on
		// the next frame. For example, 3 shots 0.5 s apart with a 2 s cooldown fire near 0.5, 1.0
		// and 1.5 s, then again at about 3.5 s.
		tiempoActualEntreBala += Time.deltaTime;
		if (contadorBalasDisparadas < balasPorCartucho) {
			if (tiempoActualEntreBala >= tiempoEntreBala) {
				cloneBala = Instantiate(balasMolde,transform.position,transform.rotation) as GameObject;
				comportamientoBala = cloneBala.AddComponent("ComportamientoBala") as ComportamientoBala;
				comportamientoBala.InicializarBala(transform.position,direccionDisparo,velocidadBala,distanciaMaxima);
				tiempoActualEntreBala = 0;
				contadorBalasDisparadas++;
			}
		}else{
			tiempoActualEnfriamiento += Time.deltaTime;
			if(tiempoActualEnfriamiento >= tiempoEnfriamiento){
				contadorBalasDisparadas = 0;
				tiempoActualEnfriamiento = 0;
			}
		}
	}
}
