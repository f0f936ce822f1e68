/*
 * Drives a crusher that shuttles between puntoInicial and puntoFinal with iTween. It also keeps a
 * column of stacked copies of baseAplastador, filling the gap from its moving end upward to the
 * height of puntoInicial. Start builds the initial column and launches the first move. iTween's
 * oncomplete callbacks then chain IniciarAnimacion and IniciarAnimacionReversa indefinitely, and
 * each one sets direccionAnimacion through its onstart callback. Update reads that direction to
 * add segments while the crusher moves toward puntoFinal and to remove them while it moves back,
 * at most one of each per frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class Aplastadores : MonoBehaviour {

public float tiempoAnimacion;
    public float tiempoEspera;
	
	public GameObject puntoInicial;
	public GameObject puntoFinal;
  public GameObject baseAplastador;
	
	public Material puasMaterial;
  public Material cajaAplastadorMaterial;

  private float anchoAplastador;
    private int contadorAplastadores;
    private Vector3 tempPuntoInicial;
    private Vector3 tempPuntoFinal;
    private float tiempoPrimeraAnimacion;
    /// <summary>
    /// Stays 0 until the first return move starts, is 1 while moving toward puntoInicial and 2
    /// while moving toward puntoFinal; Update and DevolverDireccionAnimacion read it.
    /// </summary>
    public int direccionAnimacion;
    private GameObject marca;

    public enum EaseType
    {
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
    }

    public EaseType tipoAnimacion = EaseType.easeInQuad;

    /// <summary>
    /// Must stay in the same order as EaseType, since TipoAnimacionCadena picks a name by the
    /// enum's integer value.
    /// </summary>
    private string[] vectorTipoAnimacion = new string[] {
            "easeInQuad", "easeOutQuad", "easeInOutQuad",
            "easeInCubic", "easeOutCubic", "easeInOutCubic",
            "easeInQuart", "easeOutQuart", "easeInOutQuart",
            "easeInQuint", "easeOutQuint", "easeInOutQuint",
            "easeInSine", "easeOutSine", "easeInOutSine",
            "easeInExpo", "easeOutExpo", "easeInOutExpo",
            "easeInCirc", "easeOutCirc", "easeInOutCirc",
            "linear", "spring",
            "easeInBounce", "easeOutBounce", "easeInOutBounce",
            "easeInBack", "easeOutBack", "easeInOutBack",
            "easeInElastic", "easeOutElastic", "easeInOutElastic"
    };
	
	/// <summary>
	/// Column segments with the base first; the last entry is always the top one, and
	/// contadorAplastadores tracks the count.
	/// </summary>
	private List<GameObject> listaAplastadores = new List<GameObject>();
    
    public int DevolverDireccionAnimacion()
    {
        return direccionAnimacion;
    }
	
	void Start () {
	    transform.renderer.material = puasMaterial;
      baseAplastador.renderer.material = cajaAplastadorMaterial;
        transform.position = new Vector3(transform.position.x, transform.position.y, 0.02f);
        tempPuntoFinal = puntoFinal.transform.position;
        tempPuntoInicial = puntoInicial.transform.position;
        // Scales the first move so it keeps the speed of a full run: with puntoInicial 4 units
        // from puntoFinal, the crusher 1 unit from puntoFinal and tiempoAnimacion 2, it lasts 0.5
        // seconds.
        tiempoPrimeraAnimacion = Vector3.Distance(tempPuntoFinal, transform.position) * tiempoAnimacion / Vector3.Distance(tempPuntoFinal, tempPuntoInicial);
        // Height of one segment, used as the spacing when stacking copies.
        anchoAplastador = baseAplastador.renderer.bounds.max.y - baseAplastador.renderer.bounds.min.y;
        listaAplastadores.Add(baseAplastador);
        contadorAplastadores++;

        // A stationary copy at puntoInicial that gets no parent, so lossyScale is applied to keep
        // its world size.
        marca = Instantiate(baseAplastador, new Vector3(puntoInicial.transform.position.x, puntoInicial.transform.position.y, -0.02f), baseAplastador.transform.rotation) as GameObject;
        marca.transform.localScale = baseAplastador.transform.lossyScale;

        // Fills the whole gap at once; each copy sits one segment height above the current top and
        // is parented so it travels with the crusher.
        while (listaAplastadores[listaAplastadores.Count - 1].transform.position.y < puntoInicial.transform.position.y)
        {
            GameObject temporal = Instantiate(baseAplastador, baseAplastador.transform.position, baseAplastador.transform.rotation) as GameObject;
            temporal.transform.position = new Vector3(temporal.transform.position.x, listaAplastadores[listaAplastadores.Count - 1].transform.position.y + anchoAplastador,temporal.transform.position.z);
            temporal.transform.parent = transform;
            temporal.transform.localScale = baseAplastador.transform.localScale;
            listaAplastadores.Add(temporal);
            contadorAplastadores++;
        }
        iTween.MoveTo(this.gameObject, iTween.Hash("position", tempPuntoFinal, "time", tiempoPrimeraAnimacion, "easeType", TipoAnimacionCadena(tipoAnimacion), "oncomplete", "IniciarAnimacion"));
	
	}
    private void IniciarAnimacion()
    {
        // Waits tiempoEspera, then moves back to puntoInicial; its oncomplete starts the opposite
        // move, so the two methods alternate indefinitely.
        iTween.MoveTo(this.gameObject, iTween.Hash("position", tempPuntoInicial, "time", tiempoAnimacion, "easeType", TipoAnimacionCadena(tipoAnimacion), "onstart", "CambiarDireccionArriba", "oncomplete", "IniciarAnimacionReversa", "delay", tiempoEspera));
    }
    private void CambiarDireccionArriba()
    {
        direccionAnimacion = 1;
    }
    private void CambiarDireccionAbajo()
    {
        direccionAnimacion = 2;
    }
    private void IniciarAnimacionReversa()
    {
        iTween.MoveTo(this.gameObject, iTween.Hash("position", tempPuntoFinal, "time", tiempoAnimacion, "easeType", TipoAnimacionCadena(tipoAnimacion), "onstart", "CambiarDireccionAbajo", "oncomplete", "IniciarAnimacion", "delay", tiempoEspera));
    }
    /// <summary>
    /// Returns the iTween easing name by indexing vectorTipoAnimacion with the integer value of the
    /// tipoAnimacion field.
    /// </summary>
    private string TipoAnimacionCadena(EaseType aTipoAnimacion)
    {
        return vectorTipoAnimacion[(int)tipoAnimacion];
    }
	
	void Update () {
        // While moving toward puntoFinal, or during the first move (direction 0), adds at most one
        // segment per frame whenever the top one has dropped below puntoInicial.
        if (listaAplastadores[listaAplastadores.Count - 1].transform.position.y < tempPuntoInicial.y)
        {
            if (direccionAnimacion == 2 || direccionAnimacion == 0)
            {
                GameObject temporal = Instantiate(baseAplastador, baseAplastador.transform.position, baseAplastador.transform.rotation) as GameObject;
                temporal.transform.position = new Vector3(temporal.transform.position.x, listaAplastadores[listaAplastadores.Count - 1].transform.position.y + anchoAplastador, temporal.transform.position.z);
                temporal.transform.parent = transform;
                temporal.transform.localScale = baseAplastador.transform.localScale;
                listaAplastadores.Add(temporal);
                contadorAplastadores++;
            }
        }
        if (contadorAplastadores > 1)
        {
            // While moving toward puntoInicial, removes the top segment once its upper edge is
            // more than one segment height above puntoInicial; the count check keeps the base at
            // index 0 from ever being removed.
            if (listaAplastadores[contadorAplastadores - 1].transform.renderer.bounds.max.y > tempPuntoInicial.y + anchoAplastador && direccionAnimacion == 1)
            {
                Destroy(listaAplastadores[contadorAplastadores - 1]);
                listaAplastadores.RemoveAt(contadorAplastadores - 1);
                contadorAplastadores--;
            }
        }
	}
}
