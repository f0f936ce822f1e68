/*
 * Grows and shrinks a column of basePlataforma copies beneath a platform moved by a
 * MovimientoPlataforma on the same object, acting only when that component's esVertical is set.
 * While the component reports its animation unfinished, a segment is added below the lowest one
 * each time that segment's top reaches a fixed height. Once the animation is finished, the lowest
 * segment is destroyed when its top falls below a fixed limit, one per frame, keeping the
 * original.
 */
using UnityEngine;
using System.Collections.Generic;

public class BasePlataformaVertical : MonoBehaviour {

    public int contadorBases;
    private float puntoCreacion;
    private float anchoBasePlataforma;
    public GameObject basePlataforma;
    private List<GameObject> listaBasesVerticales = new List<GameObject>();
    private Vector3 puntoLimite;

	void Start () {
        listaBasesVerticales.Add(basePlataforma);
        contadorBases++;
        anchoBasePlataforma = basePlataforma.transform.renderer.bounds.max.y - basePlataforma.transform.renderer.bounds.min.y;
        // Both thresholds are fixed in world space at Start: with the platform at y 0 and segments
        // 1 unit tall, segments are added when the lowest top reaches 0.5 and removed when it
        // falls below -0.5.
        puntoCreacion = transform.position.y + anchoBasePlataforma / 2f;
        puntoLimite = new Vector3(transform.position.x,puntoCreacion - anchoBasePlataforma,transform.position.z);
	}
	
	void Update () {
        if (transform.GetComponent<MovimientoPlataforma>().esVertical)
        {
            if (!transform.GetComponent<MovimientoPlataforma>().DevolverAnimacionTerminada())
            {
                if (listaBasesVerticales[contadorBases - 1].transform.renderer.bounds.max.y >= puntoCreacion)
                {
                    GameObject temporal = Instantiate(basePlataforma, basePlataforma.transform.position, basePlataforma.transform.rotation) as GameObject;
                    temporal.transform.position = new Vector3(temporal.transform.position.x, listaBasesVerticales[contadorBases - 1].transform.position.y - anchoBasePlataforma, temporal.transform.position.z);
                    temporal.transform.parent = transform;
                    temporal.transform.localScale = basePlataforma.transform.localScale;
                    listaBasesVerticales.Add(temporal);
                    contadorBases++;
                }
            }else  if (contadorBases > 1)
            {
                if (listaBasesVerticales[contadorBases - 1].transform.renderer.bounds.max.y < puntoLimite.y)
                {
                    Destroy(listaBasesVerticales[contadorBases - 1]);
                    listaBasesVerticales.RemoveAt(contadorBases - 1);
                    contadorBases--;
                }
            }
        }
	}
}
