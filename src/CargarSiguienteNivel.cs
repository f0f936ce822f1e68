/*
 * When a collider tagged Player enters this object's trigger and a next-level name is set, the
 * player's CharacterMotor is turned off and a level-cleared panel is drawn in OnGUI.
 * MostrarLevelCleared starts iTween value tweens whose onupdate callbacks (the Mover and
 * MostrarPunto methods) write each element's Rect on every step, so the panel slides up by
 * distanciaY pixels and the three star icons grow from zero size around fixed centres. OnGUI reads
 * those Rects and changes the shared skin's button backgrounds before each button. The next-level
 * button saves the best star count, recomputes world totals in DesbloquearMundos and loads a
 * scene. Start must run before the trigger fires, because it caches the components, star centres
 * and level number.
 */
using UnityEngine;

public class CargarSiguienteNivel : MonoBehaviour {
	
	public string nombreSiguienteNivel;
	public GUISkin iBotSkin;
	public Texture2D fondoLC;
	public Texture2D sponsorLogo;
	public Texture2D levelCleared;
	public Texture2D moreGames;
	public Texture2D moreGamesOn;
	public Texture2D mainMenu;
	public Texture2D mainMenuOn;
	public Texture2D restartLevel;
	public Texture2D restartLevelOn;
	public Texture2D nextLevel;
	public Texture2D nextLevelOn;
	public Texture2D pointOne;
	public Texture2D pointOneOn;
	public Texture2D pointTwo;
	public Texture2D pointTwoOn;
	public Texture2D pointThree;
	public Texture2D pointThreeOn;
	public Texture2D unlock20points;
	public Rect fondoLCRect;
	public Rect sponsorLogoRect;
	public Rect levelClearedRect;
	public Rect moreGamesRect;
	public Rect mainMenuRect;
	public Rect restartLevelRect;
	public Rect nextLevelRect;
	public Rect pointOneRect;
	public Rect pointTwoRect;
	public Rect pointThreeRect;
	public AudioClip TresEstrellas;
	
	/// <summary>
	/// Gates all drawing in OnGUI; it is set only in OnTriggerEnter and nothing here sets it back
	/// to false.
	/// </summary>
	private bool isLCVisible;
	//---------------------------------
	private Nivel nivel;
	private MaquinaEstados maquinaEstados;
	private EstadoReiniciado estadoReiniciado;
	/// <summary>
	/// Pixel offset below its final spot where every panel element starts its slide; Start sets it
	/// to 100.
	/// </summary>
	private int distanciaY;
	/// <summary>
	/// Full star size, captured before the star rects are collapsed to zero, and used as the end
	/// value of the star tweens.
	/// </summary>
	private float pointWidth;
	private Vector2 pointOneCenter, pointTwoCenter, pointThreeCenter;
	/// <summary>
	/// Text after the first lowercase 'l' in the Nivel object's name, used as the suffix of the
	/// PlayerPrefs star key and compared with "09" and "18".
	/// </summary>
	private string numeroNivel;
	/// <summary>
	/// Set when the player tries to leave level "09" with fewer than 20 stars in world one, so that
	/// OnGUI draws the unlock20points box.
	/// </summary>
	private bool mostrarMensaje20Puntos;
	
	private CharacterMotor characterMotor;
		
	void Start () {
		characterMotor = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterMotor>();
		mostrarMensaje20Puntos = false;
		distanciaY = 100;
		//Maquinas de estado
		maquinaEstados = GameObject.FindGameObjectWithTag("Nivel").GetComponent<MaquinaEstados>();
		estadoReiniciado = new EstadoReiniciado();
		//para saber el numero de estrellas
		nivel = GameObject.FindGameObjectWithTag("Nivel").GetComponent<Nivel>();
		// For a name such as "Nivel09", IndexOf returns 4 and Substring(5, 7 - 4 - 1) yields "09";
		// only the first 'l' counts, so an earlier 'l' in the name moves the cut.
		numeroNivel = this.nivel.name.Substring(this.nivel.name.IndexOf("l") + 1,this.nivel.name.Length - this.nivel.name.IndexOf("l") - 1);
		isLCVisible = false;
		//Rectangulos de las estrellas
		pointOneRect = new Rect(Screen.width/2 - this.pointOne.width/2 * 4.5f,Screen.height/2 - this.pointOne.height*1.2f,this.pointOne.width,this.pointOne.height);
		pointTwoRect = new Rect(Screen.width/2 - this.pointOne.width/2 * 1f,Screen.height/2 - this.pointOne.height*1.2f,this.pointOne.width,this.pointOne.height);
		pointThreeRect = new Rect(Screen.width/2 - this.pointOne.width/2 * -2.5f,Screen.height/2 - this.pointOne.height*1.2f,this.pointOne.width,this.pointOne.height);
		// Centres are stored before width and height go to zero, so the stars stay invisible until
		// their tweens start and the MostrarPunto callbacks can grow each one around the same
		// point.
		pointWidth = pointOneRect.width;
		pointOneCenter = pointOneRect.center;
		pointTwoCenter = pointTwoRect.center;
		pointThreeCenter = pointThreeRect.center;
		pointOneRect.width = 0f;
		pointOneRect.height = 0f;
		pointTwoRect.width = 0f;
		pointTwoRect.height = 0f;
		pointThreeRect.width = 0f;
		pointThreeRect.height = 0f;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Plays the attached AudioSource if sound is on, then starts seven one-second easeOutBounce
	/// Rect tweens that ignore the time scale, plus three delayed spring tweens for the stars.
	/// </summary>
	public void MostrarLevelCleared() {
		
		
		if (this.maquinaEstados.sonido) {
			audio.Play();
		}
		
		// The background ends up centred horizontally, with its top 30 pixels lower than true
		// vertical centring.
		iTween.ValueTo(gameObject,iTween.Hash("from",new Rect(Screen.width/2 - this.fondoLC.width/2,Screen.height/2 - this.fondoLC.height/2 + 30 + distanciaY,this.fondoLC.width,this.fondoLC.height),"to",new Rect(Screen.width/2 - this.fondoLC.width/2,Screen.height/2 - this.fondoLC.height/2 + 30,this.fondoLC.width,this.fondoLC.height),"onupdate","MoverFondoLCRect","easeType","easeOutBounce","time",1,"ignoretimescale",true));
		
		iTween.ValueTo(gameObject,iTween.Hash("from",new Rect(Screen.width/2 - this.sponsorLogo.width/2,Screen.height/2 + this.fondoLC.height/2 - this.sponsorLogo.height/2 * 1.4f + distanciaY,this.sponsorLogo.width,this.sponsorLogo.height),"to",new Rect(Screen.width/2 - this.sponsorLogo.width/2,Screen.height/2 + this.fondoLC.height/2 - this.sponsorLogo.height/2 * 1.4f,this.sponsorLogo.width,this.sponsorLogo.height),"onupdate","MoverSponsorLogoRect","easeType","easeOutBounce","time",1,"ignoretimescale",true));
		
		iTween.ValueTo(gameObject,iTween.Hash("from",new Rect(Screen.width/2 - this.levelCleared.width/2,Screen.height/2 - this.fondoLC.height/2 + this.levelCleared.height*1.2f + distanciaY,this.levelCleared.width,this.levelCleared.height),"to",new Rect(Screen.width/2 - this.levelCleared.width/2,Screen.height/2 - this.fondoLC.height/2 + this.levelCleared.height*1.2f,this.levelCleared.width,this.levelCleared.height),"onupdate","MoverLevelClearedRect","easeType","easeOutBounce","time",1,"ignoretimescale",true));
		
		iTween.ValueTo(gameObject,iTween.Hash("from",new Rect(Screen.width/2 - this.moreGames.width/2,Screen.height/2 + this.fondoLC.height/2 - this.sponsorLogo.height/2 - this.moreGames.height*2f + distanciaY,this.moreGames.width,this.moreGames.height),"to",new Rect(Screen.width/2 - this.moreGames.width/2,Screen.height/2 + this.fondoLC.height/2 - this.sponsorLogo.height/2 - this.moreGames.height*2f,this.moreGames.width,this.moreGames.height),"onupdate","MoverMoreGamesRect","easeType","easeOutBounce","time",1,"ignoretimescale",true));
		
		// The bottom row of mainMenu, restartLevel and nextLevel shares one y and is spread by
		// factors 5, 1 and -3.5 of half of each texture's width; with 80-pixel buttons the left
		// edges land at centre-200, centre-40 and centre+140.
		iTween.ValueTo(gameObject,iTween.Hash("from",new Rect(Screen.width/2 - this.mainMenu.width/2*5f,Screen.height/2 + this.mainMenu.height/2 + distanciaY,this.mainMenu.width,this.mainMenu.height),"to",new Rect(Screen.width/2 - this.mainMenu.width/2*5f,Screen.height/2 + this.mainMenu.height/2,this.mainMenu.width,this.mainMenu.height),"onupdate","MoverMainMenuRect","easeType","easeOutBounce","time",1,"ignoretimescale",true));
		
		iTween.ValueTo(gameObject,iTween.Hash("from",new Rect(Screen.width/2 - this.restartLevel.width/2*1f,Screen.height/2 + this.mainMenu.height/2 + distanciaY,this.restartLevel.width,this.restartLevel.height),"to",new Rect(Screen.width/2 - this.restartLevel.width/2*1f,Screen.height/2 + this.mainMenu.height/2,this.restartLevel.width,this.restartLevel.height),"onupdate","MoverRestartLevelRect","easeType","easeOutBounce","time",1,"ignoretimescale",true));
		
		iTween.ValueTo(gameObject,iTween.Hash("from",new Rect(Screen.width/2 - this.nextLevel.width/2*-3.5f,Screen.height/2 + this.mainMenu.height/2 + distanciaY,this.nextLevel.width,this.nextLevel.height),"to",new Rect(Screen.width/2 - this.nextLevel.width/2*-3.5f,Screen.height/2 + this.mainMenu.height/2,this.nextLevel.width,this.nextLevel.height),"onupdate","MoverNextLevelRect","easeType","easeOutBounce","time",1,"ignoretimescale",true));
		
		// The stars grow from 0.1 to pointWidth after delays of 0.75, 1.05 and 1.35 seconds, so
		// they appear one by one once the panel is settling; unlike the panel tweens, these do not
		// set ignoretimescale.
		iTween.ValueTo(gameObject,iTween.Hash("from",0.1f,"to",pointWidth,"onupdate","MostrarPuntoUnoRect","easeType","spring","time",.5,"delay",0.75f));
		iTween.ValueTo(gameObject,iTween.Hash("from",0.1f,"to",pointWidth,"onupdate","MostrarPuntoDosRect","easeType","spring","time",.5,"delay",1.05f));
		// The onstart hook calls SonidoTresEstrellas as the third star begins to grow.
		iTween.ValueTo(gameObject,iTween.Hash("from",0.1f,"to",pointWidth,"onupdate","MostrarPuntoTresRect","easeType","spring","time",.5,"delay",1.35f,"onstart","SonidoTresEstrellas"));
	}
	
	/// <summary>
	/// Plays the three-star clip at the world origin only if the level's current star count is
	/// exactly 3 and sound is on.
	/// </summary>
	void SonidoTresEstrellas() {
		if (this.nivel.estrellasActuales == 3 && this.maquinaEstados.sonido) {
			AudioSource.PlayClipAtPoint(TresEstrellas, new Vector3(0,0,0));
		}
	}
	
	/// <summary>
	/// Setting width and height moves the rect's centre, so the centre is assigned again afterwards
	/// to make the square grow around the point captured in Start and not from its top-left corner.
	/// </summary>
	public void MostrarPuntoTresRect(float factorEscala) {
		this.pointThreeRect.width = factorEscala;
		this.pointThreeRect.height = factorEscala;
		this.pointThreeRect.center = pointThreeCenter;
	}
	
	public void MostrarPuntoDosRect(float factorEscala) {
		this.pointTwoRect.width = factorEscala;
		this.pointTwoRect.height = factorEscala;
		this.pointTwoRect.center = pointTwoCenter;
	}
	
	public void MostrarPuntoUnoRect(float factorEscala) {
		this.pointOneRect.width = factorEscala;
		this.pointOneRect.height = factorEscala;
		this.pointOneRect.center = pointOneCenter;
	}
	
	/// <summary>
	/// Each Mover callback only stores the tweened Rect, and OnGUI draws it on its next pass.
	/// </summary>
	public void MoverNextLevelRect(Rect desplazamiento) {
		this.nextLevelRect = desplazamiento;
	}
	
	public void MoverRestartLevelRect(Rect desplazamiento) {
		this.restartLevelRect = desplazamiento;
	}
	
	public void MoverMainMenuRect(Rect desplazamiento) {
		this.mainMenuRect = desplazamiento;
	}
	
	public void MoverMoreGamesRect(Rect desplazamiento) {
		this.moreGamesRect = desplazamiento;
	}
	
	public void MoverLevelClearedRect(Rect desplazamiento) {
		this.levelClearedRect = desplazamiento;
	}
	
	public void MoverFondoLCRect(Rect desplazamiento) {
		this.fondoLCRect = desplazamiento;
	}
	
	public void MoverSponsorLogoRect(Rect desplazamiento) {
		this.sponsorLogoRect = desplazamiento;
	}
	
	public bool GetIsLCVisible() {
		return isLCVisible;
	}
	
	void OnGUI() {
		// Every button shares iBotSkin.button, so its normal and hover backgrounds are overwritten
		// just before each button is drawn; the order matters, and the skin object stays changed
		// after OnGUI returns.
		GUI.skin = iBotSkin;
		if (isLCVisible) {
			GUI.Box(fondoLCRect,fondoLC);
			iBotSkin.button.normal.background = sponsorLogo;
			iBotSkin.button.hover.background = sponsorLogo;
			// The sponsor logo button and the more-games button each open a browser window through
			// ExternalEval.
			if (GUI.Button(sponsorLogoRect,sponsorLogo)) {
				Application.ExternalEval("window.open('http://www.velnonix.com','Sponsor Name')");
			}
			GUI.Box(levelClearedRect,levelCleared);
			iBotSkin.button.normal.background = moreGames;
			iBotSkin.button.hover.background = moreGamesOn;
			if (GUI.Button(moreGamesRect,"")) {
				Application.ExternalEval("window.open('http://www.velnonix.com','Sponsor Name')");
			}
			
			iBotSkin.button.normal.background = mainMenu;
			iBotSkin.button.hover.background = mainMenuOn;
			if (GUI.Button(mainMenuRect,"")) {
				Application.LoadLevel("MenuPrincipal");
			}
			iBotSkin.button.normal.background = restartLevel;
			iBotSkin.button.hover.background = restartLevelOn;
			
			// Restart hands the state machine the single EstadoReiniciado instance created in
			// Start.
			if (GUI.Button(restartLevelRect,"")) {
				maquinaEstados.CambiarEstado(estadoReiniciado);
			}
			iBotSkin.button.normal.background = nextLevel;
			iBotSkin.button.hover.background = nextLevelOn;
			// For any level except "18", the best star count is kept, the totals are recomputed,
			// and then either the next scene or the loading scene is loaded.
			if (GUI.Button(nextLevelRect," ")) {
				if (numeroNivel != "18") {
					// PlayerPrefs.GetInt returns 0 for a missing key, so the first clear with any
					// stars is saved, and a replay with fewer stars keeps the older record.
					if (nivel.estrellasActuales > PlayerPrefs.GetInt("EstrellasNivel" + numeroNivel)) {
						PlayerPrefs.SetInt("EstrellasNivel" + numeroNivel,nivel.estrellasActuales);
					}
					Debug.Log("Se ha guardado: " + PlayerPrefs.GetInt("EstrellasNivel" + numeroNivel));
					DesbloquearMundos();
					// Level "09" also needs at least 20 stars in world one; EstrellasMundo1 has
					// just been rewritten by DesbloquearMundos, so it already includes this clear.
					if (numeroNivel == "09") {
						if (PlayerPrefs.GetInt("EstrellasMundo1") >= 20) {
							// If the next scene has not fully streamed, LevelToLoad is set to the
							// level number plus 3 (for "09" that is 12) and LoadingLevel is loaded
							// in its place.
							if (Application.GetStreamProgressForLevel(nombreSiguienteNivel) != 1.0f) {
								PlayerPrefs.SetInt("LevelToLoad",int.Parse(numeroNivel) + 3);
								Application.LoadLevel("LoadingLevel");
							} else {
								//Se carga cualquier nivel
								Application.LoadLevel(nombreSiguienteNivel);
							}
						} else {
							mostrarMensaje20Puntos = true;
						}
					} else {
						if (Application.GetStreamProgressForLevel(nombreSiguienteNivel) != 1.0f) {
							PlayerPrefs.SetInt("LevelToLoad",int.Parse(numeroNivel) + 3);
							Application.LoadLevel("LoadingLevel");
						} else {
							//Se carga cualquier nivel
							Application.LoadLevel(nombreSiguienteNivel);
						}
					}
				} else {
					// Level "18" saves its stars and recomputes the totals, then returns to
					// MenuPrincipal.
					if (nivel.estrellasActuales > PlayerPrefs.GetInt("EstrellasNivel" + numeroNivel)) {
						PlayerPrefs.SetInt("EstrellasNivel" + numeroNivel,nivel.estrellasActuales);
					}
					DesbloquearMundos();
					Application.LoadLevel("MenuPrincipal");
				}
			}
			
			if (mostrarMensaje20Puntos) {
				// This message uses a fixed pixel rect that does not follow the screen size.
				GUI.Box(new Rect(420,360,120,30),unlock20points);
			}
			
			// The first estrellasActuales stars use the "On" textures, and hover matches normal so
			// the stars do not change under the cursor; the empty if-blocks ignore clicks, and a
			// count outside 0 to 3 draws no stars.
			switch (nivel.estrellasActuales) {
			case 0:
				iBotSkin.button.normal.background = pointOne;
				iBotSkin.button.hover.background = pointOne;
				if (GUI.Button(pointOneRect,"")) {}
				
				iBotSkin.button.normal.background = pointTwo;
				iBotSkin.button.hover.background = pointTwo;
				if (GUI.Button(pointTwoRect,"")) {}
				
				iBotSkin.button.normal.background = pointThree;
				iBotSkin.button.hover.background = pointThree;
				if (GUI.Button(pointThreeRect,"")) {}
				
				break;
			case 1:
				iBotSkin.button.normal.background = pointOneOn;
				iBotSkin.button.hover.background = pointOneOn;
				if (GUI.Button(pointOneRect,"")) {}
				
				iBotSkin.button.normal.background = pointTwo;
				iBotSkin.button.hover.background = pointTwo;
				if (GUI.Button(pointTwoRect,"")) {}
				
				iBotSkin.button.normal.background = pointThree;
				iBotSkin.button.hover.background = pointThree;
				if (GUI.Button(pointThreeRect,"")) {}
				break;
			case 2:
				iBotSkin.button.normal.background = pointOneOn;
				iBotSkin.button.hover.background = pointOneOn;
				if (GUI.Button(pointOneRect,"")) {}
				
				iBotSkin.button.normal.background = pointTwoOn;
				iBotSkin.button.hover.background = pointTwoOn;
				if (GUI.Button(pointTwoRect,"")) {}
				
				iBotSkin.button.normal.background = pointThree;
				iBotSkin.button.hover.background = pointThree;
				if (GUI.Button(pointThreeRect,"")) {}
				break;
			case 3:
				iBotSkin.button.normal.background = pointOneOn;
				iBotSkin.button.hover.background = pointOneOn;
				if (GUI.Button(pointOneRect,"")) {}
				
				iBotSkin.button.normal.background = pointTwoOn;
				iBotSkin.button.hover.background = pointTwoOn;
				if (GUI.Button(pointTwoRect,"")) {}
				
				iBotSkin.button.normal.background = pointThreeOn;
				iBotSkin.button.hover.background = pointThreeOn;
				if (GUI.Button(pointThreeRect,"")) {}
				break;
			}
		}
	}
	
	/// <summary>
	/// Sums the EstrellasNivel keys for levels 1 to 25 into world one (levels 1 to 9), world two
	/// (10 to 18) and world three (19 to 25), skipping stored -1 values, then saves the grand
	/// total, the three world totals and the unlock flags.
	/// </summary>
	private void DesbloquearMundos() {
		int estrellasMundos = 0, estrellasMundo1 = 0, estrellasMundo2 = 0, estrellasMundo3 = 0;
		for (int i = 1;i <= 25;i++) {
			// Integer division makes i/10 < 1 true only for 1 to 9, which are the levels read with
			// a zero-padded key such as "EstrellasNivel05".
			if (i/10 < 1) {
				if (PlayerPrefs.GetInt("EstrellasNivel0" + i.ToString()) != -1) {
					estrellasMundos += PlayerPrefs.GetInt("EstrellasNivel0" + i.ToString());
					estrellasMundo1 += PlayerPrefs.GetInt("EstrellasNivel0" + i.ToString());
				}
			} else if (i >= 10 && i <= 18) {
				if (PlayerPrefs.GetInt("EstrellasNivel" + i.ToString()) != -1) {
					estrellasMundos += PlayerPrefs.GetInt("EstrellasNivel" + i.ToString());
					estrellasMundo2 += PlayerPrefs.GetInt("EstrellasNivel" + i.ToString());
				}
			} else {
				if (PlayerPrefs.GetInt("EstrellasNivel" + i.ToString()) != -1) {
					estrellasMundos += PlayerPrefs.GetInt("EstrellasNivel" + i.ToString());
					estrellasMundo3 += PlayerPrefs.GetInt("EstrellasNivel" + i.ToString());
				}
			}
		}
		PlayerPrefs.SetInt("EstrellasTotales",estrellasMundos);
		PlayerPrefs.SetInt("EstrellasMundo1",estrellasMundo1);
		PlayerPrefs.SetInt("EstrellasMundo2",estrellasMundo2);
		PlayerPrefs.SetInt("EstrellasMundo3",estrellasMundo3);
		// The world-two flag is set only while it is 0 and the grand total is between 20 and 39;
		// the world-three flag is set at 40 or more, and neither flag is ever cleared here.
		if (PlayerPrefs.GetInt("Mundo2Activado") == 0) {
			if (PlayerPrefs.GetInt("EstrellasTotales") >= 20 && PlayerPrefs.GetInt("EstrellasTotales") <= 39) {
				PlayerPrefs.SetInt("Mundo2Activado",1);
			}
		}
		if (PlayerPrefs.GetInt("Mundo3Activado") == 0) {
			if (PlayerPrefs.GetInt("EstrellasTotales") >= 40) {
				PlayerPrefs.SetInt("Mundo3Activado",1);
			}
		}
	}
	
	/// <summary>
	/// Reacts only to a collider tagged Player when nombreSiguienteNivel is not empty; it freezes
	/// the player's movement before showing the panel.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		if (other.tag == "Player" && nombreSiguienteNivel != string.Empty) {
			characterMotor.enabled = false;
			isLCVisible = true;
			MostrarLevelCleared();
		}
	}
}
