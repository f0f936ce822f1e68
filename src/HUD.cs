/*
 * Draws an immediate-mode HUD and pause panel for a level, wiring its buttons to a shared state
 * machine and its two toggles to music volume, a sound flag and saved preferences. Start finds the
 * scene objects by tag, builds every rectangle raised by recorrido, restores the saved audio
 * settings and may schedule a sliding tip. OnGUI redraws each element from those rectangles on
 * every GUI event, so moving an element means changing its rectangle. AnimacionPausar and
 * AnimacionDespausar start iTween tweens whose named callbacks overwrite the rectangles, the music
 * pitch and the pausado flag, and that flag decides which of the pause and continue buttons
 * respond.
 */
using UnityEngine;

public class HUD : MonoBehaviour
{
    /// <summary>
    /// Replaced in Start by the MaquinaEstados on the object tagged "Nivel", so an Inspector value
    /// does not survive; its sonido flag is read before every click or pause sound and written by
    /// the sound toggle.
    /// </summary>
    public MaquinaEstados maquinaEstados;
    /// <summary>
    /// The three state objects are created once in Start and passed to CambiarEstado by the pause,
    /// restart and continue buttons.
    /// </summary>
    private EstadoPausado estadoPausado;
    private EstadoJugando estadoJugando;
    private EstadoReiniciado estadoReiniciado;

    /// <summary>
    /// Read only for estrellasActuales, which picks the star counter texture in OnGUI.
    /// </summary>
    private Nivel nivel;

    /// <summary>
    /// Assigned to GUI.skin in OnGUI; its button backgrounds are overwritten just before each
    /// button is drawn, so each button shows whatever textures were set immediately before it.
    /// </summary>
    public GUISkin iBotSkin;
    
    /// <summary>
    /// The toggles are drawn with empty labels, so these styles supply everything that shows for
    /// them.
    /// </summary>
    public GUIStyle musicaStyle;
    public GUIStyle sonidoStyle;

    public Texture2D fondoHUD;

    public Texture2D pausar;
    public Texture2D pausarON;
    
    public Texture2D restart;
    public Texture2D restartON;
    
    /// <summary>
    /// points is the star icon; points0 to points3 are the counters chosen by the star count, and
    /// points3 also sets the size of the counter rectangle.
    /// </summary>
    public Texture2D points;
    public Texture2D points0;
    public Texture2D points1;
    public Texture2D points2;
    public Texture2D points3;

    public Texture2D sponsorLogo;

    public Texture2D continuar;
    public Texture2D continuarON;

    public Texture2D menuPrincipal;
    public Texture2D menuPrincipalON;

    public Texture2D moreGames;
    public Texture2D moreGamesON;

    public Texture2D iBot150;

    /// <summary>
    /// musicON and soundON supply the sizes of the two toggle rectangles in Start and in both
    /// animations.
    /// </summary>
    public Texture2D soundOFF;
    public Texture2D musicOFF;
    public Texture2D soundON;
    public Texture2D musicON;

    /// <summary>
    /// Each rectangle is both the draw position in OnGUI and the value an iTween callback
    /// overwrites on every animation step; before any animation they hold the raised positions
    /// built in Start.
    /// </summary>
    private Rect fondoHUDRect;

    private Rect pausarRect;
    private Rect restartRect;

    private Rect pointsRect;
    private Rect pointsCounterRect;

    private Rect sponsorLogoRect;

    private Rect continuarRect;

    private Rect menuPrincipalRect;

    private Rect moreGamesRect;

    private Rect iBot150Rect;

    private Rect soundRect;
    private Rect musicRect;

    /// <summary>
    /// Mirror the two toggles and are seeded from the "MusicOn" and "SoundOn" preferences in Start.
    /// </summary>
    private bool musica, sonido;
    /// <summary>
    /// True from the start of the pause slide until the end of the return slide, changed only
    /// through EsPausado; while true the pause button does nothing, continue works and the tip is
    /// not drawn.
    /// </summary>
    private bool pausado;
    
    /// <summary>
    /// Checked first in OnGUI: while its GetIsLCVisible returns true, nothing in this HUD is drawn
    /// or clickable.
    /// </summary>
    private CargarSiguienteNivel siguienteNivel;

    // Controla la distancia de desplazamiento del HUD (que esta fuera
    // de la pantalla) hasta entrar al mismo.
    // Atributo exclusivo para los desarrolladores.
    public int recorrido;

    // Viene a ser el tiempo para el inicio de la salida del consejo
    public float delayMostrarConsejo;

    // El tiempo para el proximo consejo
    public float delayBorrarConsejo;
    
    // El consejo aleatorio seleccionado por el diseñador
    public Texture2D consejo;
    
    // Rectangulo para que el consejo siga al HUD en sus movimientos en pantalla
    private Rect consejoRect;
    
    /// <summary>
    /// When true, Start schedules the tip slide; escalaConsejo divides the tip texture size, so 2
    /// draws a 400 by 200 texture at 200 by 100, and 0 skips both tip animations.
    /// </summary>
    public bool mostrarConsejo;
    public float escalaConsejo;
    private bool consejoMostrado;

    /// <summary>
    /// Holds the sound toggle value from before this GUI pass, so preferences are written only when
    /// the value actually changes.
    /// </summary>
    private bool tempSonido;

    // El tipo de sonido al pausar
    public AudioClip soundPause;
    // El tipo de sonido al dar click en el boton OPCION
    public AudioClip clickSound;

    //Referencia al componente SoundRestrictCamera, cargado en la escena Main.
    private SoundRestrictCamera soundRestrictCamera;
    /// <summary>
    /// pitchMusic is read from audio source 1 in Start and is the pitch the pause tween leaves and
    /// the resume tween returns to.
    /// </summary>
    private float pitchMusic, originalPitchMusic;


    /// <summary>
    /// Offsets added to the fixed positions, set to -100 and -60 in Start; for example the
    /// background's x of 100 becomes 0 and its on-screen y of 60 becomes 0.
    /// </summary>
    private float ajusteX, ajusteY;

    // habilitar o deshabilitar la musica desde el hud
    bool PlayMusic(bool aValue)
    {
        // Runs on every OnGUI pass with the toggle's current value, so audio sources 1 to 4 are
        // set to 0.5 or 0 each time, not only on a change; source 0 is never touched.
        if (aValue == true)
        {

            soundRestrictCamera.audioSources[1].volume = 0.5f;
            soundRestrictCamera.audioSources[2].volume = 0.5f;
            soundRestrictCamera.audioSources[3].volume = 0.5f;
            soundRestrictCamera.audioSources[4].volume = 0.5f;
            // Saved so that Start can restore the choice the next time this HUD loads.
            PlayerPrefs.SetInt("MusicOn", 1);
            musica = true;
        }
        else
        {
            soundRestrictCamera.audioSources[1].volume = 0.0f;
            soundRestrictCamera.audioSources[2].volume = 0.0f;
            soundRestrictCamera.audioSources[3].volume = 0.0f;
            soundRestrictCamera.audioSources[4].volume = 0.0f;
            PlayerPrefs.SetInt("MusicOn", 0);
            musica = false;
        }
        // Returning the input lets the call wrap GUI.Toggle and assign the result straight back to
        // musica.
        return (aValue);
    }

    // habilitar o deshabilitar el sonido desde el hud
    bool Play(bool aValue)
    {
        // Wraps each GUI.Button result: a click plays clickSound at the origin when the state
        // machine's sound flag is on, and the same bool is returned so the caller's if still sees
        // the click.
        if (aValue == true)
        {
            if (maquinaEstados.sonido == true)
            {
                AudioSource.PlayClipAtPoint(clickSound, new Vector3(0, 0, 0));
            }
        }
        return (aValue);
    }

    // funcion que actualiza los elementos del HUD cuando se la llama
    void OnGUI()
    {

        // OnGUI can run several times per frame, once per GUI event, and each pass redraws the
        // whole HUD from the current rectangles.
        if (siguienteNivel.GetIsLCVisible() != true)
        {
            // conjunto de texturas que forman el HUD
            GUI.skin = iBotSkin;
            // Drawn first so the later boxes and buttons render on top of the background.
            GUI.Box(fondoHUDRect, fondoHUD);

            // Cuadro con musica
            musica = PlayMusic(GUI.Toggle(musicRect, musica, "", musicaStyle));
            if (musica == true)
            {
                PlayerPrefs.SetInt("MusicOn", 1);
            }
            else
            {
                PlayerPrefs.SetInt("MusicOn", 0);
            }

            // Cuadro con sonidos

            tempSonido = sonido;
            sonido = GUI.Toggle(soundRect, sonido, "", sonidoStyle);

            if (sonido == true)
            {
                // Only a change writes the preference and the state machine flag; switching off,
                // for example, sets SoundOn to 0 and maquinaEstados.sonido to false once rather
                // than on every pass.
                if (tempSonido != sonido)
                {
                    PlayerPrefs.SetInt("SoundOn", 1);
                    maquinaEstados.sonido = true;
                }
            }
            else
            {
                if (tempSonido != sonido)
                {
                    PlayerPrefs.SetInt("SoundOn", 0);
                    maquinaEstados.sonido = false;
                }
            }

            // Cuadro con botón de Pausa
            iBotSkin.button.normal.background = pausar;
            // Must be set before GUI.Button, which draws with the skin's current backgrounds.
            iBotSkin.button.hover.background = pausarON;

            // Play runs before the pausado check, so a click sounds even when the HUD is already
            // paused and the press has no other effect.
            if (Play(GUI.Button(pausarRect, "")))
                if (pausado == false)
                {
                    if (maquinaEstados.sonido == true)
                    {
                        // The pause sound plays at (1,0,0) at volume 0.7, after the click sound
                        // from Play.
                        AudioSource.PlayClipAtPoint(soundPause, new Vector3(1, 0, 0), 0.7f);
                    }
                    // The state changes at once, while the panel slide takes one second and
                    // ignores time scale.
                    maquinaEstados.CambiarEstado(estadoPausado);

                    AnimacionPausar();
                }

            // Cuadro con el botón de reinicio
            iBotSkin.button.normal.background = restart;
            iBotSkin.button.hover.background = restartON;

            // Restart switches to the restart state on any click, paused or not.
            if (Play(GUI.Button(restartRect, "")))
            {
                maquinaEstados.CambiarEstado(estadoReiniciado);
            }

            // Cuadro con icono de cuenta de estrellas
            GUI.Box(pointsRect, points);

            // Any star count outside 0 to 3 leaves the icon drawn with no counter next to it.
            switch (nivel.estrellasActuales)
            {
                case 0:
                    GUI.Box(pointsCounterRect, points0);
                    break;
                case 1:
                    GUI.Box(pointsCounterRect, points1);
                    break;
                case 2:
                    GUI.Box(pointsCounterRect, points2);
                    break;
                case 3:
                    GUI.Box(pointsCounterRect, points3);
                    break;
            }

            // Pop up de pausa con logo del sponsor
            iBotSkin.button.normal.background = sponsorLogo;
            // Hover uses the same logo, so this button shows no hover change.
            iBotSkin.button.hover.background = sponsorLogo;
            if (Play(GUI.Button(sponsorLogoRect, sponsorLogo)))
            {
                // ExternalEval hands this JavaScript to the page hosting the player, which opens
                // the sponsor page in a new window.
                Application.ExternalEval(
                    "window.open('http://www.games-portal.example','Sponsor Name')"
                    );
            }

            // Pop up de pausa con link a mas juegos
            iBotSkin.button.normal.background = moreGames;
            iBotSkin.button.hover.background = moreGamesON;
            if (Play(GUI.Button(moreGamesRect, "")))
            {
                Application.ExternalEval(
                    "window.open('http://www.games-portal.example','Sponsor Name')"
                    );
            }

            // Pop up de pausa con vuelta a menu principal
            iBotSkin.button.normal.background = menuPrincipal;
            iBotSkin.button.hover.background = menuPrincipalON;
            if (Play(GUI.Button(menuPrincipalRect, "")))
            {
                // Loads the scene by name, so a scene called "MenuPrincipal" must be in the
                // build's scene list.
                Application.LoadLevel("MenuPrincipal");
            }


            // Pop up de pausa con continuar
            iBotSkin.button.normal.background = continuar;
            iBotSkin.button.hover.background = continuarON;

            // Continue only acts while pausado is true, from the start of the pause slide until
            // the end of the return slide.
            if (Play(GUI.Button(continuarRect, "")))
                if (pausado == true)
                {
                    // The playing state is restored before the return animation, whose completion
                    // clears pausado one second later.
                    maquinaEstados.CambiarEstado(estadoJugando);

                    AnimacionDespausar();

                    if (maquinaEstados.sonido == true)
                    {
                        AudioSource.PlayClipAtPoint(soundPause, new Vector3(0, 0, 0), 0.7f);
                    }
                }

            // pop up de Logo de iBot150

            GUI.Box(iBot150Rect, iBot150);

            // Consejo
            if (pausado == false)
            {
                // The tip is not drawn during pause, but its own tween keeps moving consejoRect
                // either way.
                GUI.Box(consejoRect, consejo);
            }

        }
    }

    // La animación de despausa. Esta animacion la realizamos con la clase iTween, fundamental para animar
    // todos los elementos de la interfaz del HUD. Se ha utilizado una función propia de iTween llamada 
    // 'ValueTo', la cual transforma los valores de rectangulo de posición de los recuadros que han aparecido en
    // pantalla, los cuales tienen ya sus valores generados y guardados en las variables globales como
    // fondoHUDRect, musicRect, etc.
    public void AnimacionDespausar()
    {
        // Each tween runs from the on-screen rectangle to the same one raised by recorrido, the
        // reverse of AnimacionPausar; the background's oncomplete passes false to EsPausado, so
        // pausado stays true for the whole second.
        iTween.ValueTo(gameObject, iTween.Hash("to", new Rect(100 + ajusteX, 60 - recorrido + ajusteY, fondoHUD.width, fondoHUD.height),
            "from", new Rect(100 + ajusteX, 60 + ajusteY, fondoHUD.width, fondoHUD.height),
            "onupdate", "MoverFondoHUDRect",
            "easeType", "easeOutBounce",
            "time", 1.0,
            "ignoretimescale", true,
            "oncomplete", "EsPausado",
            "oncompleteparams", false));

        // The toggles sit 25 pixels below their base y, matching Start; with ajusteY of -60 the
        // music toggle goes from y 420 to 420 minus recorrido.
        iTween.ValueTo(gameObject, iTween.Hash("to", new Rect(580 + ajusteX, 455 - recorrido + ajusteY + 25, musicON.width, musicON.height),
            "from", new Rect(580 + ajusteX, 455 + ajusteY + 25, musicON.width, musicON.height),
            "onupdate", "MoverMusicaRect",
            "easeType", "easeOutBounce",
            "time", 1.0,
            "ignoretimescale", true));
        iTween.ValueTo(gameObject, iTween.Hash("to", new Rect(630 + ajusteX, 455 - recorrido + ajusteY + 25, soundON.width, soundON.height),
            "from", new Rect(630 + ajusteX, 455 + ajusteY + 25, soundON.width, soundON.height),
            "onupdate", "MoverSonidoRect",
            "easeType", "easeOutBounce",
            "time", 1.0,
            "ignoretimescale", true));

        iTween.ValueTo(gameObject, iTween.Hash("to", new Rect(500 + ajusteX, 470 - recorrido + ajusteY + 25, pausarON.width, pausarON.height),
            "from", new Rect(500 + ajusteX, 470 + ajusteY + 25, pausarON.width, pausarON.height),
            "onupdate", "MoverPausarRect",
            "easeType", "easeOutBounce",
            "time", 1.0,
            "ignoretimescale", true));
        iTween.ValueTo(gameObject, iTween.Hash("to", new Rect(370 + ajusteX, 470 - recorrido + ajusteY + 25, restartON.width, restartON.height),
            "from", new Rect(370 + ajusteX, 470 + ajusteY + 25, restartON.width, restartON.height),
            "onupdate", "MoverRestartRect",
            "easeType", "easeOutBounce",
            "time", 1.0,
            "ignoretimescale", true));

        iTween.ValueTo(gameObject, iTween.Hash("to", new Rect(130 + ajusteX, 470 - recorrido + ajusteY + 25, points.width, points.height),
            "from", new Rect(130 + ajusteX, 470 + ajusteY + 25, points.width, points.height),
            "onupdate", "MoverPointsRect",
            "easeType", "easeOutBounce",
            "time", 1.0,
            "ignoretimescale", true));

        iTween.ValueTo(gameObject, iTween.Hash("to", new Rect(210 + ajusteX, 470 - recorrido + ajusteY + 25, points3.width, points3.height),
            "from", new Rect(210 + ajusteX, 470 + ajusteY + 25, points3.width, points3.height),
            "onupdate", "MoverPointsCounterRect",
            "easeType", "easeOutBounce",
            "time", 1.0,
            "ignoretimescale", true));

        // Centred items take x from Screen.width at call time; a 960-wide screen and a 300-wide
        // logo give x 330.
        iTween.ValueTo(gameObject, iTween.Hash("to", new Rect(Screen.width / 2 - sponsorLogo.width / 2, 350 - recorrido + ajusteY, sponsorLogo.width, sponsorLogo.height),
            "from", new Rect(Screen.width / 2 - sponsorLogo.width / 2, 350 + ajusteY, sponsorLogo.width, sponsorLogo.height),
            "onupdate", "MoverSponsorLogoRect",
            "easeType", "easeOutBounce",
            "time", 1.0,
            "ignoretimescale", true));

        iTween.ValueTo(gameObject, iTween.Hash("to", new Rect(Screen.width / 2 - menuPrincipal.width / 2, 250 - recorrido + ajusteY, menuPrincipal.width, menuPrincipal.height),
            "from", new Rect(Screen.width / 2 - menuPrincipal.width / 2, 250 + ajusteY, menuPrincipal.width, menuPrincipal.height),
            "onupdate", "MoverMenuPrincipalRect",
            "easeType", "easeOutBounce",
            "time", 1.0,
            "ignoretimescale", true));

        iTween.ValueTo(gameObject, iTween.Hash("to", new Rect(Screen.width / 2 - continuar.width / 2, 200 - recorrido + ajusteY, continuar.width, continuar.height),
                                                "from", new Rect(Screen.width / 2 - continuar.width / 2, 200 + ajusteY, continuar.width, continuar.height),
                                                "onupdate", "MoverContinuarRect",
                                                "easeType", "easeOutBounce",
                                                "time", 1.0,
            "ignoretimescale", true));

        // This button is placed 15 pixels right of centre.
        iTween.ValueTo(gameObject, iTween.Hash("to", new Rect(Screen.width / 2 - moreGames.width / 2 + 15, 300 - recorrido + ajusteY, moreGames.width, moreGames.height),
            "from", new Rect(Screen.width / 2 - moreGames.width / 2 + 15, 300 + ajusteY, moreGames.width, moreGames.height),
            "onupdate", "MoverMoreGamesRect",
            "easeType", "easeOutBounce",
            "time", 1.0,
            "ignoretimescale", true));

        iTween.ValueTo(gameObject, iTween.Hash("to", new Rect(130 + ajusteX, 100 - recorrido + ajusteY, iBot150.width, iBot150.height),
            "from", new Rect(130 + ajusteX, 100 + ajusteY, iBot150.width, iBot150.height),
            "onupdate", "MoveriBot150Rect",
            "easeType", "easeOutBounce",
            "time", 1.0,
            "ignoretimescale", true));

        // Eases the pitch of sources 1 to 4 from 0.9 back to the pitch saved in Start over 1.2
        // seconds; this tween is set to follow time scale.
        iTween.ValueTo(gameObject, iTween.Hash(
            "to", pitchMusic,
            "from", 0.9f,
            "onupdate", "InterpolatePitchMusic",
            "easetype", "easeInOutSine",
            "time", 1.2f,
            "ignoretimescale", false
            ));
    }

    /// <summary>
    /// Mirrors AnimacionDespausar: each rectangle drops by recorrido from its raised start to its
    /// on-screen place, and the background tween's onstart sets pausado true as soon as the slide
    /// begins.
    /// </summary>
    public void AnimacionPausar()
    {

        iTween.ValueTo(gameObject, iTween.Hash("from", new Rect(100 + ajusteX, 60 - recorrido + ajusteY, fondoHUD.width, fondoHUD.height),
            "to", new Rect(100 + ajusteX, 60 + ajusteY, fondoHUD.width, fondoHUD.height),
            "onupdate", "MoverFondoHUDRect",
            "easeType", "easeOutBounce",
            "time", 1.0,
            "ignoretimescale", true,
            "onstart", "EsPausado",
            "onstartparams", true));

        iTween.ValueTo(gameObject, iTween.Hash("from", new Rect(580 + ajusteX, 455 - recorrido + ajusteY + 25, musicON.width, musicON.height),
            "to", new Rect(580 + ajusteX, 455 + ajusteY + 25, musicON.width, musicON.height),
            "onupdate", "MoverMusicaRect",
            "easeType", "easeOutBounce",
            "time", 1.0,
            "ignoretimescale", true));
        iTween.ValueTo(gameObject, iTween.Hash("from", new Rect(630 + ajusteX, 455 - recorrido + ajusteY + 25, soundON.width, soundON.height),
            "to", new Rect(630 + ajusteX, 455 + ajusteY + 25, soundON.width, soundON.height),
            "onupdate", "MoverSonidoRect",
            "easeType", "easeOutBounce",
            "time", 1.0,
            "ignoretimescale", true));

        iTween.ValueTo(gameObject, iTween.Hash("from", new Rect(500 + ajusteX, 470 - recorrido + ajusteY + 25, pausarON.width, pausarON.height),
            "to", new Rect(500 + ajusteX, 470 + ajusteY + 25, pausarON.width, pausarON.height),
            "onupdate", "MoverPausarRect",
            "easeType", "easeOutBounce",
            "time", 1.0,
            "ignoretimescale", true));
        iTween.ValueTo(gameObject, iTween.Hash("from", new Rect(370 + ajusteX, 470 - recorrido + ajusteY + 25, restartON.width, restartON.height),
            "to", new Rect(370 + ajusteX, 470 + ajusteY + 25, restartON.width, restartON.height),
            "onupdate", "MoverRestartRect",
            "easeType", "easeOutBounce",
            "time", 1.0,
            "ignoretimescale", true));

        iTween.ValueTo(gameObject, iTween.Hash("from", new Rect(130 + ajusteX, 470 - recorrido + ajusteY + 25, points.width, points.height),
            "to", new Rect(130 + ajusteX, 470 + ajusteY + 25, points.width, points.height),
            "onupdate", "MoverPointsRect",
            "easeType", "easeOutBounce",
            "time", 1.0,
            "ignoretimescale", true));

        iTween.ValueTo(gameObject, iTween.Hash("from", new Rect(210 + ajusteX, 470 - recorrido + ajusteY + 25, points3.width, points3.height),
            "to", new Rect(210 + ajusteX, 470 + ajusteY + 25, points3.width, points3.height),
            "onupdate", "MoverPointsCounterRect",
            "easeType", "easeOutBounce",
            "time", 1.0,
            "ignoretimescale", true));

        iTween.ValueTo(gameObject, iTween.Hash("from", new Rect(Screen.width / 2 - sponsorLogo.width / 2, 350 - recorrido + ajusteY, sponsorLogo.width, sponsorLogo.height),
            "to", new Rect(Screen.width / 2 - sponsorLogo.width / 2, 350 + ajusteY, sponsorLogo.width, sponsorLogo.height),
            "onupdate", "MoverSponsorLogoRect",
            "easeType", "easeOutBounce",
            "time", 1.0,
            "ignoretimescale", true));

        iTween.ValueTo(gameObject, iTween.Hash("from", new Rect(Screen.width / 2 - menuPrincipal.width / 2, 250 - recorrido + ajusteY, menuPrincipal.width, menuPrincipal.height),
            "to", new Rect(Screen.width / 2 - menuPrincipal.width / 2, 250 + ajusteY, menuPrincipal.width, menuPrincipal.height),
            "onupdate", "MoverMenuPrincipalRect",
            "easeType", "easeOutBounce",
            "time", 1.0,
            "ignoretimescale", true));

        iTween.ValueTo(gameObject, iTween.Hash("from", new Rect(Screen.width / 2 - continuar.width / 2, 200 - recorrido + ajusteY, continuar.width, continuar.height),
                                                "to", new Rect(Screen.width / 2 - continuar.width / 2, 200 + ajusteY, continuar.width, continuar.height),
                                                "onupdate", "MoverContinuarRect",
                                                "easeType", "easeOutBounce",
                                                "time", 1.0,
            "ignoretimescale", true));

        iTween.ValueTo(gameObject, iTween.Hash("from", new Rect(Screen.width / 2 - moreGames.width / 2 + 15, 300 - recorrido + ajusteY, moreGames.width, moreGames.height),
            "to", new Rect(Screen.width / 2 - moreGames.width / 2 + 15, 300 + ajusteY, moreGames.width, moreGames.height),
            "onupdate", "MoverMoreGamesRect",
            "easeType", "easeOutBounce",
            "time", 1.0,
            "ignoretimescale", true));

        iTween.ValueTo(gameObject, iTween.Hash("from", new Rect(130 + ajusteX, 100 - recorrido + ajusteY, iBot150.width, iBot150.height),
            "to", new Rect(130 + ajusteX, 100 + ajusteY, iBot150.width, iBot150.height),
            "onupdate", "MoveriBot150Rect",
            "easeType", "easeOutBounce",
            "time", 1.0,
            "ignoretimescale", true));

        // Eases the pitch from the saved value down to 0.9 over 1.2 seconds, ignoring time scale
        // like the rectangle tweens.
        iTween.ValueTo(gameObject, iTween.Hash(
            "from", pitchMusic,
            "to", 0.9f,
            "onupdate", "InterpolatePitchMusic",
            "easetype", "easeInOutSine",
            "time", 1.2f,
            "ignoretimescale", true
            ));
    }

    /// <summary>
    /// Target of both pitch tweens; each step writes the same pitch to sources 1 to 4.
    /// </summary>
    void InterpolatePitchMusic(float aNewPitch)
    {
        soundRestrictCamera.audioSources[1].pitch = aNewPitch;
        soundRestrictCamera.audioSources[2].pitch = aNewPitch;
        soundRestrictCamera.audioSources[3].pitch = aNewPitch;
        soundRestrictCamera.audioSources[4].pitch = aNewPitch;
    }

    // función que se activa inicialmente donde aparecen los consejos para el nivel actual
    // en el extremo izquierda de la pantalla visible
    private void FuncionMostrarConsejo(float aDelayMostrarConsejo)
    {
        

        // A zero scale skips the tip entirely, since its size is the texture size divided by
        // escalaConsejo.
        if (escalaConsejo != 0)
        {
            // Slides the tip from x -300 to x 10 at y 120 (after the -100 and -60 offsets) over
            // two seconds once the delay passes; on completion iTween calls FuncionBorrarConsejo
            // with delayBorrarConsejo, chaining the exit.
            iTween.ValueTo(gameObject, iTween.Hash("from", new Rect(-200 + ajusteX, 180 + ajusteY, consejo.width / escalaConsejo, consejo.height / escalaConsejo),
            "to", new Rect(110 + ajusteX, 180 + ajusteY, consejo.width / escalaConsejo, consejo.height / escalaConsejo),
            "onupdate", "MoverConsejoRect",
            "easeType", "easeOutBack",
            "time", 2.0,
            "delay", aDelayMostrarConsejo,
            "oncomplete", "FuncionBorrarConsejo",
            "oncompleteparams", delayBorrarConsejo));
        }
    }

    // función que se activa pasado cierto tiempo desde que se muestra el consejo
    // sale del campo de vision hacia la izquierda
    private void FuncionBorrarConsejo(float aDelayBorrarConsejo)
    {
        if (escalaConsejo != 0)
        {
            // The exit is the entry reversed and waits aDelayBorrarConsejo before moving, so the
            // tip stays on screen that long; no further tip is scheduled afterwards.
            iTween.ValueTo(gameObject, iTween.Hash("to", new Rect(-200 + ajusteX, 180 + ajusteY, consejo.width / escalaConsejo, consejo.height / escalaConsejo),
            "from", new Rect(110 + ajusteX, 180 + ajusteY, consejo.width / escalaConsejo, consejo.height / escalaConsejo),
            "onupdate", "MoverConsejoRect",
            "easeType", "easeOutBack",
            "time", 2.0, "delay", aDelayBorrarConsejo));
        }
    }

    // funciones que mueven el HUD 

    private void EsPausado(bool aValue)
    {
        // The only place pausado changes; called by name from the pause tween's start and the
        // resume tween's end.
        pausado = aValue;
    }

    /// <summary>
    /// The Mover callbacks are called by iTween by name with the interpolated Rect on each step, so
    /// each method name must match its "onupdate" string.
    /// </summary>
    private void MoverConsejoRect(Rect desplazamiento)
    {
        consejoRect = desplazamiento;
    }

    public void MoverFondoHUDRect(Rect desplazamiento)
    {
        fondoHUDRect = desplazamiento;
    }

    public void MoverMusicaRect(Rect desplazamiento)
    {
        musicRect = desplazamiento;
    }

    public void MoverSonidoRect(Rect desplazamiento)
    {
        soundRect = desplazamiento;
    }

    public void MoverPausarRect(Rect desplazamiento)
    {
        pausarRect = desplazamiento;
    }

    public void MoverRestartRect(Rect desplazamiento)
    {
        restartRect = desplazamiento;
    }

    public void MoverPointsRect(Rect desplazamiento)
    {
        pointsRect = desplazamiento;
    }

    public void MoverPointsCounterRect(Rect desplazamiento)
    {
        pointsCounterRect = desplazamiento;
    }

    public void MoverSponsorLogoRect(Rect desplazamiento)
    {
        sponsorLogoRect = desplazamiento;
    }

    public void MoverMenuPrincipalRect(Rect desplazamiento)
    {
        menuPrincipalRect = desplazamiento;
    }

    public void MoverContinuarRect(Rect desplazamiento)
    {
        continuarRect = desplazamiento;
    }

    public void MoverMoreGamesRect(Rect desplazamiento)
    {
        moreGamesRect = desplazamiento;
    }

    public void MoveriBot150Rect(Rect desplazamiento)
    {
        iBot150Rect = desplazamiento;
    }

    /// <summary>
    /// Order matters here: soundRestrictCamera must be found before pitchMusic is read from it, and
    /// the offsets must be set before any rectangle is built.
    /// </summary>
    void Start()
    {
        ajusteX = -100;
        ajusteY = -60;


        // Audio sources 1 to 4 of this component are the ones the music toggle and the pitch
        // tweens control.
        soundRestrictCamera = GameObject.FindGameObjectWithTag("RestrictCamera").
            GetComponent<SoundRestrictCamera>();

        pitchMusic = soundRestrictCamera.audioSources[1].pitch;

        // MaquinaEstados and Nivel both come from the same object tagged "Nivel".
        maquinaEstados = GameObject.FindGameObjectWithTag("Nivel").GetComponent<MaquinaEstados>();
        estadoJugando = new EstadoJugando();
        estadoPausado = new EstadoPausado();
        estadoReiniciado = new EstadoReiniciado();

        nivel = GameObject.FindGameObjectWithTag("Nivel").GetComponent<Nivel>();

        siguienteNivel = GameObject.FindGameObjectWithTag("SiguienteNivel").GetComponent<CargarSiguienteNivel>();

        // Creacion de los rectangulos para el posicionamiento de la interfaz
        fondoHUDRect = new Rect(100 + ajusteX, 60 - recorrido + ajusteY,
            fondoHUD.width, fondoHUD.height);

        // Each rectangle starts recorrido pixels above its on-screen place, so the panel stays
        // raised until the first pause; with recorrido 600 the music toggle starts at y -180 and
        // pauses down to 420.
        musicRect = new Rect(580 + ajusteX, 455 - recorrido + ajusteY + 25,
            musicON.width, musicON.height);

        soundRect = new Rect(630 + ajusteX, 455 - recorrido + ajusteY + 25,
            soundON.width, soundON.height);

        pausarRect = new Rect(500 + ajusteX, 470 - recorrido + ajusteY + 25,
            pausarON.width, pausarON.height);

        restartRect = new Rect(370 + ajusteX, 470 - recorrido + ajusteY + 25,
            restartON.width, restartON.height);

        pointsRect = new Rect(130 + ajusteX, 470 - recorrido + ajusteY + 25,
            points.width, points.height);

        // Sized from points3, so every counter texture is drawn at that size.
        pointsCounterRect = new Rect(210 + ajusteX, 470 - recorrido + ajusteY + 25,
            points3.width, points3.height);

        // Uses Screen.width as it is at this moment, like the centred tweens.
        sponsorLogoRect = new Rect(Screen.width / 2 - sponsorLogo.width / 2, 350 - recorrido + ajusteY,
            sponsorLogo.width, sponsorLogo.height);

        menuPrincipalRect = new Rect(Screen.width / 2 - menuPrincipal.width / 2, 250 - recorrido + ajusteY,
            menuPrincipal.width, menuPrincipal.height);

        continuarRect = new Rect(Screen.width / 2 - continuar.width / 2, 200 - recorrido + ajusteY,
            continuar.width, continuar.height);

        iBot150Rect = new Rect(130 + ajusteX, 100 - recorrido + ajusteY, iBot150.width,
            iBot150.height);
        // The tip slide is scheduled only here, once per Start, after delayMostrarConsejo.
        if (mostrarConsejo)
        {
            FuncionMostrarConsejo(delayMostrarConsejo);
        }

        // GetInt returns 0 for a missing key, so on a first run music and sound both start off and
        // the first OnGUI pass sets the music volumes to 0.
        if (PlayerPrefs.GetInt("MusicOn") == 1)
        {
            musica = true;
        }
        else
        {
            musica = false;
        }

        if (PlayerPrefs.GetInt("SoundOn") == 1)
        {
            sonido = true;
        }
        else
        {
            sonido = false;
        }

    }

}
