/*
 * Shows a loading screen while the level whose index is stored in PlayerPrefs under "LevelToLoad"
 * streams in, then loads that level. Start reads the index, centres the bar textures on screen and
 * starts an iTween animation that slides the sponsor logo up from y 800 to 410. OnGUI polls the
 * stream progress on every GUI call. While progress is below 1 it widens the bar, moves the right
 * cap and robot to follow the bar's right edge, and draws the clickable logo and a percentage
 * label. Once progress reaches 1 it loads the level.
 */
using UnityEngine;


public class LevelToLoad : MonoBehaviour {


	public  GUISkin iBotSkin;

	public	Texture2D	brilloLoadingBar;
	private Rect		brilloLoadingBarRect;
	public	Texture2D	derechaLoadingBar;
	private Rect		derechaLoadingBarRect;
	public 	Texture2D 	fondoLoadingBar;
	private Rect		fondoLoadingBarRect;
	public 	Texture2D 	izquierdaLoadingBar;
	private Rect		izquierdaLoadingBarRect;
	public 	Texture2D 	loadingBar;
	private Rect		loadingBarRect;
	public	Texture2D	robotLoadingBar;
	private Rect		robotLoadingBarRect;
	public	Texture2D	sponsorLogoSmall;
	private Rect		sponsorLogoSmallRect;

	// State
	private bool		isLoadingBarvisible;
	


	// Rect del texto de carga.
	private Rect 		loadingTextRect;


	public	GUISkin loadingBarGUISkin;


	private float 	streamProgress;
	private int 	levelToLoad;


	void Start () {



		// When the key is missing, 2 is written back as well as used, so later reads of the key
		// agree with this default.
		if(PlayerPrefs.HasKey("LevelToLoad") == false){
			PlayerPrefs.SetInt("LevelToLoad",2);
			levelToLoad = 2;
		}else{
			levelToLoad = PlayerPrefs.GetInt("LevelToLoad");
		}

		isLoadingBarvisible	=	false;

		// Asignar valores a los rect de la barra de carga.

		fondoLoadingBarRect 	= new Rect(Screen.width/2-fondoLoadingBar.width/2,Screen.height/2-fondoLoadingBar.height/2,fondoLoadingBar.width,fondoLoadingBar.height);
		brilloLoadingBarRect 	= new Rect(Screen.width/2-brilloLoadingBar.width/2,Screen.height/2-brilloLoadingBar.height/2,brilloLoadingBar.width,brilloLoadingBar.height);
		// Width starts at 0. OnGUI grows it by moving xMax as the level streams in.
		loadingBarRect 			= new Rect(Screen.width/2-loadingBar.width/2,Screen.height/2-loadingBar.height/2,0,loadingBar.height);
		// The left cap ends one pixel inside the bar's start, so the two overlap with no gap.
		izquierdaLoadingBarRect = new Rect(((Screen.width/2-loadingBar.width/2)-izquierdaLoadingBar.width)+1,Screen.height/2-loadingBar.height/2,izquierdaLoadingBar.width,izquierdaLoadingBar.height);

		// The robot and the right cap are anchored to the bar's right edge. That edge sits at the
		// bar's start while the width is 0.
		derechaLoadingBarRect 	= new Rect(loadingBarRect.xMax-2.5f,loadingBarRect.yMin,derechaLoadingBar.width,derechaLoadingBar.height);
		robotLoadingBarRect 	= new Rect(loadingBarRect.xMax-robotLoadingBar.width/2-4,loadingBarRect.yMin-3.5f,robotLoadingBar.width,robotLoadingBar.height);
		sponsorLogoSmallRect 	= new Rect(Screen.width/2-sponsorLogoSmall.width/2,800,sponsorLogoSmall.width,sponsorLogoSmall.height);

		// Asignar valores a los rect de los textos de carga.
		loadingTextRect = new Rect(Screen.width/2-loadingBar.width/2,Screen.height/2-loadingBar.height/2+50,loadingBar.width,loadingBar.height);

		streamProgress 			= 0;

		// iTween calls MoverSponsorLogoRect by name on each step with the interpolated Rect.
		// Renaming that method stops the logo from moving.
		iTween.ValueTo(gameObject,iTween.Hash("from",new Rect(Screen.width/2-sponsorLogoSmall.width/2,800,sponsorLogoSmall.width,sponsorLogoSmall.height),
		                                      "to",new Rect(Screen.width/2-sponsorLogoSmall.width/2,410,sponsorLogoSmall.width,sponsorLogoSmall.height),"onupdate","MoverSponsorLogoRect",
		                                      "easeType","easeOutCubic","time",1.5));
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Receives each interpolated Rect from the iTween animation started in Start.
	/// </summary>
	void MoverSponsorLogoRect(Rect desplazamiento){
		sponsorLogoSmallRect 			= desplazamiento;
	}

	
	void OnGUI(){

		GUI.skin = iBotSkin;

		// Runs on every OnGUI call, which can happen several times per frame. The value gates both
		// the drawing and the level switch.
		streamProgress = Application.GetStreamProgressForLevel(levelToLoad);

		if(streamProgress != 1){
			
			GUI.Box(fondoLoadingBarRect,fondoLoadingBar);

			// Drawn at the position computed on the previous GUI call, because the update below
			// comes after the draw. The cap therefore trails the bar by one call.
			GUI.Box(derechaLoadingBarRect,derechaLoadingBar);
			
			// Actualizar valores de posicion de derecha loading bar

			derechaLoadingBarRect.x = loadingBarRect.xMax-1.5f;
			derechaLoadingBarRect.y = loadingBarRect.y;

			// The bar grows from a fixed start in proportion to progress. With a screen width of
			// 1024 and a bar width of 400, the start is 512-200=312, and progress 0.5 gives xMax =
			// 312+200 = 512.
			loadingBarRect.xMax = (Screen.width/2-loadingBar.width/2)+(loadingBar.width*streamProgress);
			loadingBarRect.height = loadingBar.height;

			// The skin's button background is swapped to the bar texture here and to the logo just
			// before the logo button. The skin is a shared asset, so the last assignment stays in
			// place for later draws.
			iBotSkin.button.normal.background = loadingBar;
			iBotSkin.button.hover.background = loadingBar;
			
			
			GUI.Button(loadingBarRect,loadingBar);

			GUI.Box(izquierdaLoadingBarRect,izquierdaLoadingBar);

			GUI.Box(brilloLoadingBarRect,brilloLoadingBar);
			
			GUI.Box(robotLoadingBarRect,robotLoadingBar);

			// Like the right cap, the robot is moved after it is drawn, so it uses this position
			// on the next GUI call.
			robotLoadingBarRect.x = loadingBarRect.xMax-3.5f;
			
			robotLoadingBarRect.y = loadingBarRect.y-16;

			iBotSkin.button.normal.background = sponsorLogoSmall;
			iBotSkin.button.hover.background = sponsorLogoSmall;
			
			if(GUI.Button(sponsorLogoSmallRect,sponsorLogoSmall)){
				
				
				// Runs JavaScript in the hosting web page to open a new browser window. This only
				// has an effect when the game runs inside a browser.
				Application.ExternalEval("window.open('http://www.sponsor.example','Sponsor Name')");
			}

			GUI.skin = loadingBarGUISkin;
			
			// The cast truncates the percentage, so progress 0.456 shows as 45%.
			GUI.Label(loadingTextRect,"LOADING ..."+((int)(streamProgress*100))+"%");

			GUI.skin = iBotSkin;
		}	
		
		// Exact comparison with 1. LoadLevel may be called on each remaining GUI call until the
		// level switch takes effect.
		if(streamProgress == 1){
			Application.LoadLevel(levelToLoad);
		}

		GUI.skin = iBotSkin;


	}
}
