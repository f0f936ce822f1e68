/*
 * Moves a CharacterController sideways from the Horizontal axis, with gravity building up along y.
 * While on the ground and with input held, the speed ramps from the initial value toward the
 * maximum, and it resets as soon as x is zero.
 */
using UnityEngine;

public class MovimientoJugador : MonoBehaviour {
	
	public CharacterController controladorJugador;
	public float velocidadInicialJugador;
	public float velocidadActualJugador;
	public float velocidadJugadorAire;
	public float gravedad;
	public float velocidadMaximaJugador;
	public float tiempoAcelerar;
	
	public Vector3 vectorMovimiento = Vector3.zero;
	
	// Use this for initialization
	void Start () {
		
		controladorJugador = GetComponent<CharacterController>();
		velocidadActualJugador = velocidadInicialJugador;
	}
	
	// Update is called once per frame
	void Update () {
		
		if (controladorJugador.isGrounded) {
			// On the ground the vector is rebuilt, which clears y; in the air only x is replaced,
			// so y keeps adding gravity.
			vectorMovimiento = new Vector3(Input.GetAxis("Horizontal"),0,0);
		
			vectorMovimiento.x *= velocidadActualJugador;
		
		} else {
			vectorMovimiento.x = Input.GetAxis("Horizontal");
			vectorMovimiento.x *= velocidadJugadorAire;
		}
		
		if (vectorMovimiento.x != 0) {						
			if (velocidadActualJugador < velocidadMaximaJugador) {
				// With an initial speed of 5, a maximum of 10 and tiempoAcelerar of 2, speed rises
				// 2.5 per second and reaches 10 after 2 seconds; the last step can pass the
				// maximum.
				velocidadActualJugador += ( ( velocidadMaximaJugador - velocidadInicialJugador)  / this.tiempoAcelerar)  * Time.deltaTime;
			} 
		} else {
			velocidadActualJugador = velocidadInicialJugador;
		}
		
		vectorMovimiento.y -= gravedad * Time.deltaTime;
		
		// The test matches only when the flags are exactly Above; on such a ceiling hit, upward
		// motion is dropped so the fall starts at once.
		if (controladorJugador.collisionFlags == CollisionFlags.Above) {
			vectorMovimiento.y = 0;
			vectorMovimiento.y -= gravedad * Time.deltaTime;
		}
		
		vectorMovimiento = transform.TransformDirection(vectorMovimiento);
		
		controladorJugador.Move(vectorMovimiento * Time.deltaTime);
	}
}
