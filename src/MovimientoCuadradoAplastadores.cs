/*
 * Moves four objects around a loop of four fixed points. Each leg is an iTween MoveTo, and its
 * completion message starts the next leg. Start records the four objects' positions as the
 * corners, then starts every object toward a neighbouring corner, so all four circulate together
 * with no end point. Every leg sends its callback to this GameObject and passes the moving object
 * along, so one set of methods drives all four chains.
 */
using UnityEngine;

public class MovimientoCuadradoAplastadores : MonoBehaviour {
	
	/// <summary>
	/// Corners are captured once in Start. Every leg targets these, not the live positions of the
	/// moving objects, so the loop keeps its shape while the objects travel.
	/// </summary>
	private Vector3 posicionInicialPuntoUno;
	private Vector3 posicionInicialPuntoDos;
	private Vector3 posicionInicialPuntoTres;
	private Vector3 posicionInicialPuntoCuatro;	
	public EaseType tipoAnimacion;
	public GameObject puntoUno;
	public GameObject puntoDos;
	public GameObject puntoTres;
	public GameObject puntoCuatro;
	/// <summary>
	/// Duration of one leg in seconds. tiempoEsperaLado is the iTween delay before every leg, so a
	/// full lap takes four times the sum of the two.
	/// </summary>
	public float tiempoAnimacionLado;
	public float tiempoEsperaLado;
	/// <summary>
	/// When true, the forward chain runs (Uno, then Dos, then Tres, then Cuatro). Otherwise the
	/// Reversa chain runs, which moves each object one corner back instead of forward.
	/// </summary>
	public bool derechaAIzquierda;
	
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
	
	/// <summary>
	/// iTween ease names in the same order as EaseType, so the enum's integer value indexes its
	/// name; there are 32 names for the 32 enum members.
	/// </summary>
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
	
	void Start () {
		posicionInicialPuntoUno = puntoUno.transform.position;
		posicionInicialPuntoDos = puntoDos.transform.position;
		posicionInicialPuntoTres = puntoTres.transform.position;
		posicionInicialPuntoCuatro = puntoCuatro.transform.position;
		
		// Forward: puntoUno heads to corner two, puntoDos to three, puntoTres to four and
		// puntoCuatro to one.
		if (derechaAIzquierda){
			EmpezarAnimacionUno(puntoUno);
			EmpezarAnimacionDos(puntoDos);
			EmpezarAnimacionTres(puntoTres);
			EmpezarAnimacionCuatro(puntoCuatro);
		}else{
			// Reverse: puntoDos gets the Cuatro leg (to corner one) and puntoCuatro gets the Dos
			// leg (to corner three), so every object still starts toward a neighbour, one step
			// back.
			EmpezarAnimacionUnoReversa(puntoUno);
			EmpezarAnimacionCuatroReversa(puntoDos);
			EmpezarAnimacionTresReversa(puntoTres);
			EmpezarAnimacionDosReversa(puntoCuatro);
		}
			
	}
	
	void EmpezarAnimacionUnoReversa(GameObject aMovebleObject){
		// Targets corner four. On completion iTween calls EmpezarAnimacionDosReversa on this
		// GameObject with the same moving object, continuing the cycle four, three, two, one.
		iTween.MoveTo(aMovebleObject,iTween.Hash("position",posicionInicialPuntoCuatro,"time",tiempoAnimacionLado,"delay",tiempoEsperaLado,"easetype", TipoAnimacionCadena(tipoAnimacion),"oncomplete","EmpezarAnimacionDosReversa","oncompleteparams",aMovebleObject,"oncompletetarget",this.gameObject));
		
	}
	void EmpezarAnimacionDosReversa(GameObject aMovebleObject){
		iTween.MoveTo(aMovebleObject,iTween.Hash("position",posicionInicialPuntoTres,"time",tiempoAnimacionLado,"delay",tiempoEsperaLado,"easetype", TipoAnimacionCadena(tipoAnimacion),"oncomplete","EmpezarAnimacionTresReversa","oncompleteparams",aMovebleObject,"oncompletetarget",this.gameObject));		
	}
	void EmpezarAnimacionTresReversa(GameObject aMovebleObject){
		iTween.MoveTo(aMovebleObject,iTween.Hash("position",posicionInicialPuntoDos,"time",tiempoAnimacionLado,"delay",tiempoEsperaLado,"easetype", TipoAnimacionCadena(tipoAnimacion),"oncomplete","EmpezarAnimacionCuatroReversa","oncompleteparams",aMovebleObject,"oncompletetarget",this.gameObject));		
	}
	void EmpezarAnimacionCuatroReversa(GameObject aMovebleObject){
		iTween.MoveTo(aMovebleObject,iTween.Hash("position",posicionInicialPuntoUno,"time",tiempoAnimacionLado,"delay",tiempoEsperaLado,"easetype", TipoAnimacionCadena(tipoAnimacion),"oncomplete","EmpezarAnimacionUnoReversa","oncompleteparams",aMovebleObject,"oncompletetarget",this.gameObject));		
	}
	
	//Aqui va todo el sistema de movimiento
	void EmpezarAnimacionUno(GameObject aMovebleObject){


		// Uno goes to corner two and hands over to Dos, which goes to three, and so on. Cuatro
		// returns to corner one and calls Uno again, so the chain repeats indefinitely.
		iTween.MoveTo(aMovebleObject,iTween.Hash("position",posicionInicialPuntoDos,"time",tiempoAnimacionLado,"delay",tiempoEsperaLado,"easetype", TipoAnimacionCadena(tipoAnimacion),"oncomplete","EmpezarAnimacionDos","oncompleteparams",aMovebleObject,"oncompletetarget",this.gameObject));
	}
	
	void EmpezarAnimacionDos(GameObject aMovebleObject){
		iTween.MoveTo(aMovebleObject,iTween.Hash("position",posicionInicialPuntoTres,"time",tiempoAnimacionLado,"delay",tiempoEsperaLado,"easetype", TipoAnimacionCadena(tipoAnimacion),"oncomplete","EmpezarAnimacionTres","oncompleteparams",aMovebleObject,"oncompletetarget",this.gameObject));
	}
	void EmpezarAnimacionTres(GameObject aMovebleObject){
		iTween.MoveTo(aMovebleObject,iTween.Hash("position",posicionInicialPuntoCuatro,"time",tiempoAnimacionLado,"delay",tiempoEsperaLado,"easetype", TipoAnimacionCadena(tipoAnimacion),"oncomplete","EmpezarAnimacionCuatro","oncompleteparams",aMovebleObject,"oncompletetarget",this.gameObject));
	}
	void EmpezarAnimacionCuatro(GameObject aMovebleObject){
		iTween.MoveTo(aMovebleObject,iTween.Hash("position",posicionInicialPuntoUno,"time",tiempoAnimacionLado,"delay",tiempoEsperaLado,"easetype", TipoAnimacionCadena(tipoAnimacion),"oncomplete","EmpezarAnimacionUno","oncompleteparams",aMovebleObject,"oncompletetarget",this.gameObject));
	}
	
	private string TipoAnimacionCadena(EaseType aTipoAnimacion)
	{
		// Reads tipoAnimacion and casts it to int. With the array in enum order, easeInQuad (0)
		// gives "easeInQuad" and linear (21) gives "linear".
		return vectorTipoAnimacion[(int)tipoAnimacion];
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
