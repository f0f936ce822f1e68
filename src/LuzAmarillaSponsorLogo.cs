/*
 * Makes two lights flicker in short bursts. The first burst comes after 3 seconds and later ones
 * after random gaps of 3 to 10 seconds. Each burst lasts 0.15 to 0.35 seconds and sets both lights
 * to the same random intensity between 0.3 and 0.7. Afterwards both lights are reset to 1.
 * actualValueGrande times the gap between bursts and actualValue times the burst itself.
 */
using UnityEngine;

public class LuzAmarillaSponsorLogo : MonoBehaviour {
	
	public Light luzDerecha;
	public Light luzIzquierda;
	
	private float coolDown;
	private float coolDownGrande;
	private float actualValue;
	private float actualValueGrande;
	
	private bool flagCoolDownGrande;
	
	// Use this for initialization
	void Start () {
		actualValue 	=  0;
		actualValueGrande = 0;
		coolDownGrande = 3;
		coolDown = 0.25f;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(actualValueGrande > coolDownGrande){
			
			coolDownGrande	=	 Random.Range(3f,10f);
			coolDown = Random.Range(0.15f,0.35f);
			flagCoolDownGrande = true;
		}
		
		if(flagCoolDownGrande){
			
			// actualValue is still 0 on the first frame of a burst, so no flicker is applied on
			// that frame.
			if(actualValue > 0 && actualValue < coolDown){
				
				float variacion;
				
				variacion =	Random.Range(0.3f,0.7f);
				
				// The Lerp factor is Time.time, which is clamped to 1 once a second of play has
				// passed. From then on each light jumps straight to variacion.
				luzDerecha.intensity = Mathf.Lerp(luzDerecha.intensity,variacion,Time.time);
				luzIzquierda.intensity = Mathf.Lerp(luzIzquierda.intensity,variacion,Time.time);
				
			}
			actualValue = actualValue + Time.deltaTime;
			
			if(actualValue > coolDown){
				flagCoolDownGrande = false;
				actualValueGrande = 0;
				actualValue = 0;
				
				luzDerecha.intensity = 1;
				luzIzquierda.intensity = 1;
				
			}
			
		}
		
		// This timer keeps running during a burst and is reset to 0 only when the burst ends.
		actualValueGrande = actualValueGrande + Time.deltaTime;
	}
}
