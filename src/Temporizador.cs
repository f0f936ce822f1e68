/*
 * Counts down from the minutos and segundos set in the inspector and shows the time left as four
 * digit sprites, MM:SS. Start fixes the total and the start time. Each frame, Update works out the
 * whole seconds left from Time.time, and AniSpriteFunction picks one digit per object and moves
 * its texture window to that digit's frame.
 */
using UnityEngine;

public class Temporizador : MonoBehaviour {
	
	public GameObject aMinutos;
	public GameObject bMinutos;
	public GameObject aSegundos;
	public GameObject bSegundos;
	public int minutos;
	public int segundos;
	private int tiempoSegundos;
	private int tiempoActualSegundos;
	private bool temporizadorActivo;
	private float tiempoInicial;
	
	// Use this for initialization
	void Start () {
		IniciarTemporizador();
	}
	
	// Update is called once per frame
	void Update () {
		
		if(temporizadorActivo){
			// The time left comes from elapsed time, not a per-frame decrement, and the digits
			// stop updating once this goes negative.
			tiempoActualSegundos = (int)(tiempoSegundos + (tiempoInicial - Time.time));
			if(tiempoActualSegundos >= 0){
				AniSpriteFunction(aMinutos,tiempoActualSegundos,10,1,0,0,10,"aMinutos");
				AniSpriteFunction(bMinutos,tiempoActualSegundos,10,1,0,0,10,"bMinutos");
				AniSpriteFunction(aSegundos,tiempoActualSegundos,10,1,0,0,10,"aSegundos");
				AniSpriteFunction(bSegundos,tiempoActualSegundos,10,1,0,0,10,"bSegundos");
			}
		}
		
	}
	
	private void ReiniciarTemporizador(){
		
	}
	
	private void ContinuarTemporizador(){
		
	}
	
	private void PausarTemporizador(){
		
	}
	
	private void IniciarTemporizador(){
		tiempoSegundos = minutos * 60 + segundos;
		tiempoInicial = Time.time;
		temporizadorActivo = true;
	}
	
	private void AniSpriteFunction (GameObject aGameObject,int tiempo,int columnSize,int rowSize,int columnFrameStarted,int rowFrameStarted,int totalFrames,string aValue){

        int currentFrame = tiempo;
		
		// For 125 seconds, the 2 minutes give digits 0 and 2 and the 5 leftover seconds give 0 and
		// 5, which shows 02:05.
		int digito01 = currentFrame/60/10%10;
		int digito02 = currentFrame/60%10%10;
		int digito03 = currentFrame%60/10%10;
		int digito04 = currentFrame%60%10%10;

		Vector2 size = new Vector2 (1f / columnSize, 1f / rowSize);			
		if(aValue == "aMinutos"){
			currentFrame = digito01;
		}
		
		if(aValue == "bMinutos"){
			currentFrame = digito02;
		}
		
		if(aValue == "aSegundos"){
			currentFrame = digito03;
		}
		
		if(aValue == "bSegundos"){
			currentFrame = digito04;
		}
		
		int u = currentFrame % columnSize;
        int v = currentFrame / columnSize;
		
        // Each frame is a tenth of the texture's width, so digit 5 with rowSize 1 gives offset
        // (0.5, 0).
        Vector2 offset = new Vector2 ((u + columnFrameStarted) * size.x, 1f -size.y - (v + rowFrameStarted) * size.y);
            
		aGameObject.renderer.material.mainTextureOffset = offset;
        aGameObject.renderer.material.mainTextureScale = size;   
    }
}
