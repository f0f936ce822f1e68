/*
 * Loops an object between its start and puntoLlegada's x or y using an iTween ping-pong tween, and
 * tracks which way it is moving. The onupdate callbacks compare the current position with the last
 * one to keep esArriba or esDerecha current, and other scripts read these through the Devolver
 * getters. Vertical tweens also toggle animacionTerminada on completion.
 */
using UnityEngine;
public class MovimientoPlataforma : MonoBehaviour {
	public bool esVertical;
	/// <summary>
	/// tiempoEspera is the delay before the tween starts. A tiempoAnimacion of 0 skips the tween,
	/// so the object stays still.
	/// </summary>
	public float tiempoEspera = 0f;
	public float tiempoAnimacion = 0f;
	
	public GameObject puntoLlegada;
	public bool animacionTerminada=false;
	
	public enum EaseType{
				    easeInQuad,
				    easeOutQuad,
				    easeInOutQuad,
				    easeInCubic,
				    easeOutCubic,
				    easeInOutCubic,
				    easeInQuart,
				    easeOutQuart,
				    easeInOutQuart,
				    easeInQuint,
				    easeOutQuint,
				    easeInOutQuint,
				    easeInSine,
				    easeOutSine,
				    easeInOutSine,
				    easeInExpo,
				    easeOutExpo,
				    easeInOutExpo,
				    easeInCirc,
				    easeOutCirc,
				    easeInOutCirc,
				    linear,
				    spring,
				    easeInBounce,
				    easeOutBounce,
				    easeInOutBounce,
				    easeInBack,
				    easeOutBack,
				    easeInOutBack,
				    easeInElastic,
				    easeOutElastic,
				    easeInOutElastic
	};
	public EaseType tipoAnimacion;
	
	private string[] vectorTipoAnimacion = new string[32]
		{
		"easeInQuad",
		"easeOutQuad",
		"easeInOutQuad",
		"easeInCubic",
		"easeOutCubic",
		"easeInOutCubic",
		"easeInQuart",
		"easeOutQuart",
		"easeInOutQuart",
		"easeInQuint",
		"easeOutQuint",
		"easeInOutQuint",
		"easeInSine",
		"easeOutSine",
		"easeInOutSine",
		"easeInExpo",
		"easeOutExpo",
		"easeInOutExpo",
		"easeInCirc",
		"easeOutCirc",
		"easeInOutCirc",
		"linear",
		"spring",
		"easeInBounce",
		"easeOutBounce",
		"easeInOutBounce",
		"easeInBack",
		"easeOutBack",
		"easeInOutBack",
		"easeInElastic",
		"easeOutElastic",
		"easeInOutElastic",
		};
	
	
	float actualX;
	float actualY;
	/// <summary>
	/// Last seen x and y. They are seeded in Start, so the first update compares against the
	/// starting position.
	/// </summary>
	float tempX;
	float tempY;
	
	bool esArriba;
	bool esDerecha;
	
	//Para el aplastador
	void AnimacionTerminada(){
		// Flips rather than sets, so the value alternates with each completion message iTween
		// sends. Only the vertical tween registers this callback.
		animacionTerminada = !animacionTerminada;
	}
	public bool DevolverAnimacionTerminada(){
		return animacionTerminada;
	}
	
	public bool DevolverEsArriba(){
		return esArriba;
	}
	
	public bool DevolverEsDerecha(){
		return esDerecha;
	}
	// Use this for initialization
	void Start () {
		tempX = transform.position.x;
		tempY = transform.position.y;
		
		// Moves most objects to z -0.001. Objects tagged Aplastadores or Cuchillas keep their z.
		if(transform.tag!="Aplastadores" && transform.tag!="Cuchillas"){
			transform.position = new Vector3(transform.position.x,transform.position.y,-0.001f);
		}
		
		//Aliquita para quitar el fastidio que sale del iTween
		if(tiempoAnimacion!=0){
			if(esVertical){
				// Only y is tweened, so x and z stay put. MovimientoVertical runs on every tween
				// update.
				iTween.MoveTo(this.gameObject, iTween.Hash("y", puntoLlegada.transform.position.y,
				                                           "easeType", TipoAnimacionCadena(tipoAnimacion), "loopType", "pingPong", "delay", tiempoEspera, "time",tiempoAnimacion,"oncomplete","AnimacionTerminada"
				                                           ,"onupdate","MovimientoVertical"));
			}else{
				// The horizontal case tweens x only and sets no oncomplete, so animacionTerminada
				// never changes for horizontal platforms.
				iTween.MoveTo(this.gameObject, iTween.Hash("x", puntoLlegada.transform.position.x,
				                                           "easeType", TipoAnimacionCadena(tipoAnimacion), "loopType", "pingPong", "delay", tiempoEspera, "time",tiempoAnimacion,
				                                           "onupdate","MovimientoHorizontal"));			
			}
		}
		
	}
	
	public void MovimientoVertical(){
		// Example: tempY is 2.0 and the current y is 2.3, so esArriba becomes true. An unchanged y
		// counts as not up. tempY is then updated for the next comparison.
		if(this.gameObject.transform.position.y > tempY){
			esArriba = true;
		}else{
			esArriba = false;
		}
		tempY = this.gameObject.transform.position.y;
	}

	public void MovimientoHorizontal(){
		// esDerecha stays false on vertical platforms, because only the horizontal tween calls
		// this method.
		if(gameObject.transform.position.x > tempX){
			esDerecha = true;
		}else{
			esDerecha = false;
		}
		tempX = gameObject.transform.position.x;
	}
	
	private string TipoAnimacionCadena(EaseType aTipoAnimacion)
	{
		return vectorTipoAnimacion[(int)tipoAnimacion];
	}
	// Update is called once per frame
	void Update () {
		
	}

}
