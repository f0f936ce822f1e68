/*
 * Runs an immediate-mode menu whose screens (title, about, reset prompt, world select, level
 * select) are all drawn on every OnGUI pass. Which screen the player sees depends only on where
 * each screen's Rect fields currently sit. Entrada methods start iTween tweens that slide a
 * screen's rects into view, and Salida methods slide them out; each tween hands its current Rect
 * to a Mover callback that stores it. PlayerPrefs holds the audio switches, star counts and unlock
 * flags: the play button seeds missing keys and the level buttons read them. Start sets the layout
 * offsets before the first tween is built.
 */
using UnityEngine;
/// <summary>
/// MonoBehaviour whose gameObject also carries the AudioSource reached through audio, whose volume
/// is the music switch; every iTween message in this class is sent back to this same gameObject.
/// </summary>
public class MenuPrincipal : MonoBehaviour
{
    /// <summary>
    /// Inspector-assigned art for the title screen. Each plain texture is the idle look of a
    /// button, and the matching ON texture further down is its hover look; both are swapped into
    /// the shared skin just before that button is drawn.
    /// </summary>
    public Texture2D iBot;
    public Texture2D jugar;
    public Texture2D masJuegos;
    public Texture2D acercaDe;
    public Texture2D resetearJuego;
    public Texture2D sponsorLogo;
    public Texture2D soundOFF;
    public Texture2D musicOFF;
    /// <summary>
    /// Hover textures. Several of them also supply the width and height of the tween rects, so the
    /// idle art of a button is drawn into a rect sized from its ON texture.
    /// </summary>
    public Texture2D jugarON;
    public Texture2D masJuegosON;
    public Texture2D acercaDeON;
    public Texture2D resetearJuegoON;
    public Texture2D soundON;
    public Texture2D musicON;
    /// <summary>
    /// Skin applied at the start of every OnGUI pass; its button style is the one whose backgrounds
    /// get rewritten before each button, so every button in this class draws through it.
    /// </summary>
    public GUISkin iBotSkin;
    /// <summary>
    /// Styles for the music and sound switches; the toggles are drawn with empty text and no
    /// texture, so their whole look comes from these styles.
    /// </summary>
    public GUIStyle musicaStyle;
    public GUIStyle sonidoStyle;

    /// <summary>
    /// Current on-screen rectangles, written only by the Mover callbacks as tweens run. Until a
    /// screen's first tween updates them they keep the default all-zero Rect, which covers no area,
    /// so that screen's controls cannot be seen or pressed.
    /// </summary>
    Rect iBotRect;
    Rect jugarRect;
    Rect masJuegosRect;
    Rect acercaDeRect;
    Rect resetearJuegoRect;
    Rect sponsorLogoRect;
    Rect soundRect;
    Rect musicRect;

    // Sounds
    public AudioClip clickSound;

    /// <summary>
    /// In-memory copies of the music and sound switches. Start loads them from PlayerPrefs, the
    /// toggles rewrite them on every pass, and the reset confirmation forces both back to true.
    /// </summary>
    bool musica;
    bool sonido;

    /// <summary>
    /// Art for the reset confirmation: the prompt image plus yes and no buttons with hover
    /// variants. The dialog slides in from the left and leaves further to the left.
    /// </summary>
    public Texture2D wantDelete;
    public Texture2D yes;
    public Texture2D no;
    public Texture2D yesOn;
    public Texture2D NoOn;
    Rect wantDeleteRect;
    Rect yesRect;
    Rect noRect;

    /// <summary>
    /// World select art. Only worlds one and two get buttons and rects here; mundoDosLock replaces
    /// the second world button while world one holds fewer than 20 stars.
    /// </summary>
    public Texture2D seleccionarMundo;
    public Texture2D mundoUnoON;
    public Texture2D mundoDosON;
    public Texture2D mundoTresON;
    public Texture2D backToModeMenuON;
    public Texture2D mundoUnoOFF;
    public Texture2D mundoDosOFF;
    public Texture2D mundoTresOFF;
    public Texture2D backToModeMenuOFF;
    public Texture2D mundoDosLock;
    public Texture2D mundoTresLock;


    /// <summary>
    /// Lock art for a level slot, one per world; a slot whose stored star value is -1 shows it
    /// instead of its number.
    /// </summary>
    public Texture2D nivelMundo1Lock;
    public Texture2D nivelMundo2Lock;
    public Texture2D nivelMundo3Lock;

    Rect seleccionarMundoRect;
    Rect mundoUnoRect;
    Rect mundoDosRect;
    Rect backToModeMenuRect;

    /// <summary>
    /// Level select art. The fondo textures are the slot backgrounds per world, plain and hover,
    /// and the nivel textures are the number images painted over an unlocked slot: world one uses
    /// the first nine, world two the next nine.
    /// </summary>
    public Texture2D seleccionarNivel;
    public Texture2D fondoNivelMundo1;
    public Texture2D fondoNivelMundo2;
    public Texture2D fondoNivelMundo3;
    public Texture2D fondoNivelMundo1On;
    public Texture2D fondoNivelMundo2On;
    public Texture2D fondoNivelMundo3On;
    public Texture2D nivelPrimero;
    public Texture2D nivelSegundo;
    public Texture2D nivelTercero;
    public Texture2D nivelCuarto;
    public Texture2D nivelQuinto;
    public Texture2D nivelSexto;
    public Texture2D nivelSeptimo;
    public Texture2D nivelOctavo;
    public Texture2D nivelNoveno;
    public Texture2D nivelDiez;
    public Texture2D nivelOnce;
    public Texture2D nivelDoce;
    public Texture2D nivelTrece;
    public Texture2D nivelCatorce;
    public Texture2D nivelQuince;
    public Texture2D nivelDieciseis;
    public Texture2D nivelDiecisiete;
    public Texture2D nivelDieciocho;

    /// <summary>
    /// Rating images chosen by a level's stored star value of 0, 1, 2 or 3; any other value draws
    /// no rating.
    /// </summary>
    public Texture2D ceroEstrellas;
    public Texture2D unaEstrellas;
    public Texture2D dosEstrellas;
    public Texture2D tresEstrellas;
    /// <summary>
    /// Back-button art for the level screen; the about screen's back button draws with these same
    /// two textures.
    /// </summary>
    public Texture2D backToWorldMenuOn;
    public Texture2D backToWorldMenuOff;
    /// <summary>
    /// Nine slots in a three-by-three grid. The same rects serve whichever world is current; only
    /// the textures and PlayerPrefs keys change with the world.
    /// </summary>
    Rect seleccionarNivelRect;
    Rect nivelUnoRect;
    Rect nivelDosRect;
    Rect nivelTresRect;
    Rect nivelCuatroRect;
    Rect nivelCincoRect;
    Rect nivelSeisRect;
    Rect nivelSieteRect;
    Rect nivelOchoRect;
    Rect nivelNueveRect;
    Rect backToWorldMenuRect;

    /// <summary>
    /// Rects for the about screen: its back button and its logo.
    /// </summary>
    Rect backToMainMenuRect;
    Rect miteBexLogoRect;
    public Texture2D miteBexLogo;

    /// <summary>
    /// Offsets added to every tween position. Both stay zero until Start sets them to -80 and -60,
    /// so a tween built before that would land 80 pixels further right and 60 lower.
    /// </summary>
    float ajusteX = 0;
    float ajusteY = 0;

    /// <summary>
    /// Click-sound gate that returns its argument unchanged, so it can wrap a GUI.Button call
    /// inside an if. On true it plays clickSound at the world origin unless SoundOn exists and is
    /// not 1; a missing key counts as sound on. Example: with SoundOn = 0 it stays silent but still
    /// returns true, so the button's action runs.
    /// </summary>
    private bool Play(bool aValue)
    {

        if (aValue)
        {
            // HasKey is checked first because GetInt on a missing key returns 0, which would read
            // as sound off.
            if (PlayerPrefs.HasKey("SoundOn"))
            {
                if (PlayerPrefs.GetInt("SoundOn") == 1)
                {
                    AudioSource.PlayClipAtPoint(clickSound, new Vector3(0, 0, 0));
                }
            }
            else {
                AudioSource.PlayClipAtPoint(clickSound, new Vector3(0, 0, 0));
            }

        }
        // Passing the input straight back keeps the button result intact for the caller.
        return aValue;
    }

    /// <summary>
    /// Applies the sound toggle: stores 1 or 0 under SoundOn, mirrors the value in sonido and
    /// returns it so OnGUI can assign it back. It runs on every OnGUI pass, not only when the
    /// toggle changes, so SoundOn is rewritten each time.
    /// </summary>
    private bool PlayAudio(bool aValue)
    {

        if (aValue)
        {
            PlayerPrefs.SetInt("SoundOn", 1);
            sonido = true;
        }
        else
        {
            PlayerPrefs.SetInt("SoundOn", 0);
            sonido = false;
        }
        return aValue;
    }
    /// <summary>
    /// Applies the music toggle the same way and also sets the AudioSource volume, 0.5 when on and
    /// 0 when off. The source is never stopped or started here; only its volume changes.
    /// </summary>
    private bool PlayMusic(bool aValue)
    {

        if (aValue)
        {
            audio.volume = 0.5f;
            PlayerPrefs.SetInt("MusicOn", 1);
            musica = true;

        }
        else
        {
            audio.volume = 0.0f;
            PlayerPrefs.SetInt("MusicOn", 0);
            musica = false;
        }
        return aValue;
    }

    /// <summary>
    /// Draws every screen on every pass in a fixed order: title, reset prompt, world select, level
    /// select, about. Screens that are off view are still drawn, just outside the visible area or
    /// with all-zero rects. A press starts the Salida of the current screen and the Entrada of the
    /// next, so a screen change is a pair of tween sets rather than a state flag.
    /// </summary>
    void OnGUI()
    {
        // Applied before any control so the background swaps below affect the controls drawn in
        // this pass.
        GUI.skin = iBotSkin;
        // Title art as a box; boxes take no input, so only the buttons react to clicks.
        GUI.Box(iBotRect, iBot);

        // Every button shares iBotSkin.button, so its normal and hover backgrounds are set right
        // before each GUI.Button call; moving a call above its assignments would draw it with the
        // previous button's art.
        iBotSkin.button.normal.background = jugar;
        iBotSkin.button.hover.background = jugarON;
        // The play button is not wrapped in Play; its click sound depends on sonido instead,
        // checked after SoundOn has been rewritten from it.
        if (GUI.Button(jugarRect, string.Empty))
        {
            // Both switches are persisted before any progress keys are touched.
            if (musica)
            {
                PlayerPrefs.SetInt("MusicOn", 1);
            }
            else
            {
                PlayerPrefs.SetInt("MusicOn", 0);
            }

            if (sonido)
            {
                PlayerPrefs.SetInt("SoundOn", 1);
                // Play(true) still rechecks SoundOn, which was written as 1 on the line above, so
                // the click sounds.
                Play(true);
            }
            else
            {
                PlayerPrefs.SetInt("SoundOn", 0);
            }

            // Only missing keys are seeded, so existing progress is kept. Level 01 starts at 0,
            // meaning unlocked with no stars, while levels 02 to 25 start at -1, the locked marker
            // MostrarBotonNivel tests for. Example: on a fresh save level 01 shows its number with
            // an empty rating and level 02 shows the lock.
            if (!PlayerPrefs.HasKey("EstrellasNivel01"))
            {
                PlayerPrefs.SetInt("EstrellasNivel01", 0);
            }

            if (!PlayerPrefs.HasKey("EstrellasNivel02"))
            {
                PlayerPrefs.SetInt("EstrellasNivel02", -1);
            }


            if (!PlayerPrefs.HasKey("EstrellasNivel03"))
            {
                PlayerPrefs.SetInt("EstrellasNivel03", -1);
            }

            if (!PlayerPrefs.HasKey("EstrellasNivel04"))
            {
                PlayerPrefs.SetInt("EstrellasNivel04", -1);
            }

            if (!PlayerPrefs.HasKey("EstrellasNivel05"))
            {
                PlayerPrefs.SetInt("EstrellasNivel05", -1);
            }

            if (!PlayerPrefs.HasKey("EstrellasNivel06"))
            {
                PlayerPrefs.SetInt("EstrellasNivel06", -1);
            }

            if (!PlayerPrefs.HasKey("EstrellasNivel07"))
            {
                PlayerPrefs.SetInt("EstrellasNivel07", -1);
            }

            if (!PlayerPrefs.HasKey("EstrellasNivel08"))
            {
                PlayerPrefs.SetInt("EstrellasNivel08", -1);
            }

            if (!PlayerPrefs.HasKey("EstrellasNivel09"))
            {
                PlayerPrefs.SetInt("EstrellasNivel09", -1);
            }

            if (!PlayerPrefs.HasKey("EstrellasNivel10"))
            {
                PlayerPrefs.SetInt("EstrellasNivel10", -1);
            }

            if (!PlayerPrefs.HasKey("EstrellasNivel11"))
            {
                PlayerPrefs.SetInt("EstrellasNivel11", -1);
            }


            if (!PlayerPrefs.HasKey("EstrellasNivel12"))
            {
                PlayerPrefs.SetInt("EstrellasNivel12", -1);
            }


            if (!PlayerPrefs.HasKey("EstrellasNivel13"))
            {
                PlayerPrefs.SetInt("EstrellasNivel13", -1);
            }


            if (!PlayerPrefs.HasKey("EstrellasNivel14"))
            {
                PlayerPrefs.SetInt("EstrellasNivel14", -1);
            }


            if (!PlayerPrefs.HasKey("EstrellasNivel15"))
            {
                PlayerPrefs.SetInt("EstrellasNivel15", -1);
            }


            if (!PlayerPrefs.HasKey("EstrellasNivel16"))
            {
                PlayerPrefs.SetInt("EstrellasNivel16", -1);
            }

            if (!PlayerPrefs.HasKey("EstrellasNivel17"))
            {
                PlayerPrefs.SetInt("EstrellasNivel17", -1);
            }

            if (!PlayerPrefs.HasKey("EstrellasNivel18"))
            {
                PlayerPrefs.SetInt("EstrellasNivel18", -1);
            }


            if (!PlayerPrefs.HasKey("EstrellasNivel19"))
            {
                PlayerPrefs.SetInt("EstrellasNivel19", -1);
            }


            if (!PlayerPrefs.HasKey("EstrellasNivel20"))
            {
                PlayerPrefs.SetInt("EstrellasNivel20", -1);
            }


            if (!PlayerPrefs.HasKey("EstrellasNivel21"))
            {
                PlayerPrefs.SetInt("EstrellasNivel21", -1);
            }


            if (!PlayerPrefs.HasKey("EstrellasNivel22"))
            {
                PlayerPrefs.SetInt("EstrellasNivel22", -1);
            }


            if (!PlayerPrefs.HasKey("EstrellasNivel23"))
            {
                PlayerPrefs.SetInt("EstrellasNivel23", -1);
            }

            if (!PlayerPrefs.HasKey("EstrellasNivel24"))
            {
                PlayerPrefs.SetInt("EstrellasNivel24", -1);
            }

            if (!PlayerPrefs.HasKey("EstrellasNivel25"))
            {
                PlayerPrefs.SetInt("EstrellasNivel25", -1);
            }


            // World star totals start at 0; EstrellasMundo1 is the value compared with 20 to open
            // world two.
            if (!PlayerPrefs.HasKey("EstrellasMundo1"))
            {
                PlayerPrefs.SetInt("EstrellasMundo1", 0);
            }


            if (!PlayerPrefs.HasKey("EstrellasMundo2"))
            {
                PlayerPrefs.SetInt("EstrellasMundo2", 0);
            }

            if (!PlayerPrefs.HasKey("EstrellasMundo3"))
            {
                PlayerPrefs.SetInt("EstrellasMundo3", 0);
            }


            // Running total and current world; MundoActual picks the branch MostrarBotonNivel
            // draws and starts at world one.
            if (!PlayerPrefs.HasKey("EstrellasTotales"))
            {
                PlayerPrefs.SetInt("EstrellasTotales", 0);
            }


            if (!PlayerPrefs.HasKey("MundoActual"))
            {
                PlayerPrefs.SetInt("MundoActual", 1);
            }

            // Unlock flags read by ImprimirEstadisticaMundo; on a fresh save only world one's
            // total is printed.
            if (!PlayerPrefs.HasKey("Mundo1Activado"))
            {
                PlayerPrefs.SetInt("Mundo1Activado", 1);
            }

            if (!PlayerPrefs.HasKey("Mundo2Activado"))
            {
                PlayerPrefs.SetInt("Mundo2Activado", 0);
            }

            if (!PlayerPrefs.HasKey("Mundo3Activado"))
            {
                PlayerPrefs.SetInt("Mundo3Activado", 0);
            }


            // Slides the title screen off and the world screen on; both tween sets start together,
            // and the world screen's own delays stagger its parts.
            SalidaMenuPrincipal();
            EntradaSeleccionarMundo();
           
        }

        
        // Like the other buttons below, this one is wrapped in Play so the click sound plays
        // exactly when GUI.Button reports a press.
        iBotSkin.button.normal.background = masJuegos;
        iBotSkin.button.hover.background = masJuegosON;
        if (Play(GUI.Button(masJuegosRect, string.Empty)))
        {
            // ExternalEval runs the given script text in the hosting web page, here opening a new
            // browser window.
            Application.ExternalEval("window.open('http://www.sponsor.example','Sponsor Name')");

        }
        iBotSkin.button.normal.background = acercaDe;
        iBotSkin.button.hover.background = acercaDeON;
        // Switches to the about screen the same way play switches screens, without touching
        // PlayerPrefs.
        if (Play(GUI.Button(acercaDeRect, string.Empty)))
        {
            SalidaMenuPrincipal();
            EntradaAbout();
        }
        iBotSkin.button.normal.background = resetearJuego;
        iBotSkin.button.hover.background = resetearJuegoON;
        // Only brings up the confirmation; deletion happens in the yes handler further down.
        if (Play(GUI.Button(resetearJuegoRect, string.Empty)))
        {
            SalidaMenuPrincipal();
            EntradaResetGame();
        }

        // GUI.Toggle returns the possibly changed state; PlayMusic applies it and returns it, so
        // musica ends the pass equal to what the toggle shows.
        musica = PlayMusic(GUI.Toggle(musicRect, musica, string.Empty, musicaStyle));
        sonido = PlayAudio(GUI.Toggle(soundRect, sonido, string.Empty, sonidoStyle));

        // The hover background is the same logo, so the button does not change look on hover; the
        // logo is also passed as content and drawn on top of the background.
        iBotSkin.button.normal.background = sponsorLogo;
        iBotSkin.button.hover.background = sponsorLogo;
        if (Play(GUI.Button(sponsorLogoRect, sponsorLogo)))
        {
            Application.ExternalEval("window.open('http://www.sponsor.example','Sponsor Name')");
        }

        // Reset prompt, drawn on every pass like the rest; before EntradaResetGame first runs, its
        // rects and those of its buttons are all zero.
        GUI.Box(wantDeleteRect, wantDelete);
        iBotSkin.button.normal.background = yes;
        iBotSkin.button.hover.background = yesOn;
        // Confirms reset. DeleteAll clears every key, audio switches included, so musica and
        // sonido are set true: on the next pass the toggles draw as on and PlayMusic and PlayAudio
        // write MusicOn and SoundOn back as 1. Level keys stay absent until the play button seeds
        // them again.
        if (Play(GUI.Button(yesRect, string.Empty)))
        {
            PlayerPrefs.DeleteAll();
            musica = true;
            sonido = true;
            SalidaResetGame();
            EntradaMenuPrincipal();
        }

        iBotSkin.button.normal.background = no;
        iBotSkin.button.hover.background = NoOn;
        // Declines reset and returns to the title screen with nothing changed.
        if (Play(GUI.Button(noRect, string.Empty)))
        {
            SalidaResetGame();
            EntradaMenuPrincipal();
        }



        // World select title; its rect only gains a size once EntradaSeleccionarMundo's tween
        // starts.
        GUI.Box(seleccionarMundoRect, seleccionarMundo);


        iBotSkin.button.normal.background = mundoUnoOFF;
        iBotSkin.button.hover.background = mundoUnoON;
        // Records world one as current before leaving, because MostrarBotonNivel reads MundoActual
        // on every pass to choose which keys and textures fill the grid.
        if (Play(GUI.Button(mundoUnoRect, string.Empty)))
        {
            PlayerPrefs.SetInt("MundoActual", 1);
            // The string names the method SalidaSeleccionarMundo attaches as the onstart message
            // of its title tween.
            SalidaSeleccionarMundo("EntradaSeleccionarNivel");
            EntradaSeleccionarNivel();
        }
        // Star count for world one, printed under its button.
        ImprimirEstadisticaMundo(mundoUnoRect, "Mundo1");
        // World two opens at 20 stars in world one: 19 draws the lock art, 20 gives the normal
        // button. The locked button still plays the click sound through Play but does nothing
        // else.
        if (PlayerPrefs.GetInt("EstrellasMundo1") < 20)
        {
            iBotSkin.button.normal.background = mundoDosLock;
            iBotSkin.button.hover.background = mundoDosLock;
            if (Play(GUI.Button(mundoDosRect, string.Empty)))
            {
            }
        }
        else
        {
            // Unlocked world two uses its own idle and hover art.
            iBotSkin.button.normal.background = mundoDosOFF;
            iBotSkin.button.hover.background = mundoDosON;
            if (Play(GUI.Button(mundoDosRect, string.Empty)))
            {

                // Same path as world one, with MundoActual = 2 so the grid shows levels 10 to 18.
                PlayerPrefs.SetInt("MundoActual", 2);
                SalidaSeleccionarMundo("EntradaSeleccionarNivel");
                EntradaSeleccionarNivel();
                
            }
        }
        // Printed whether world two is locked or not; only its Activado flag decides.
        ImprimirEstadisticaMundo(mundoDosRect, "Mundo2");

        // Back button of the world screen, sized and moved through MoverBackToModeMenuRect.
        iBotSkin.button.normal.background = backToModeMenuOFF;
        iBotSkin.button.hover.background = backToModeMenuON;
        if (Play(GUI.Button(backToModeMenuRect, string.Empty)))
        {
            // Returns to the title screen only through the onstart message: SalidaSeleccionarMundo
            // sends EntradaMenuPrincipal when its title tween starts.
            SalidaSeleccionarMundo("EntradaMenuPrincipal");
        }

        // Level select title; the grid below is drawn by MostrarBotonNivel, one call per slot,
        // each naming its slot by the string that method switches on.
        GUI.Box(seleccionarNivelRect, seleccionarNivel);


        // The slot string, not the rect, decides which key and scene a slot uses; swapping two
        // strings would swap the levels behind those two positions.
        MostrarBotonNivel(nivelUnoRect, "Primero");
        MostrarBotonNivel(nivelDosRect, "Segundo");
        MostrarBotonNivel(nivelTresRect, "Tercero");
        MostrarBotonNivel(nivelCuatroRect, "Cuarto");
        MostrarBotonNivel(nivelCincoRect, "Quinto");
        MostrarBotonNivel(nivelSeisRect, "Sexto");
        MostrarBotonNivel(nivelSieteRect, "Septimo");
        MostrarBotonNivel(nivelOchoRect, "Octavo");
        MostrarBotonNivel(nivelNueveRect, "Noveno");


        // Back to the world screen, again through the onstart name passed as the argument.
        iBotSkin.button.normal.background = backToWorldMenuOff;
        iBotSkin.button.hover.background = backToWorldMenuOn;
        if (Play(GUI.Button(backToWorldMenuRect, string.Empty)))
        {
            // The Salida method name ends in Salidad; the call must match it exactly.
            SalidadSeleccionarNivel("EntradaSeleccionarMundo");
        }


        // About screen: a logo box and a back button.
        GUI.Box(miteBexLogoRect, miteBexLogo);

        // Reuses the level screen's back-button art in its own rect, so the two back buttons move
        // independently.
        iBotSkin.button.normal.background = backToWorldMenuOff;
        iBotSkin.button.hover.background = backToWorldMenuOn;
        // Leaves the about screen for the title screen with two direct calls rather than an
        // onstart message.
        if (Play(GUI.Button(backToMainMenuRect, string.Empty)))
        {
            SalidaAbout();
            EntradaMenuPrincipal();
        }

    }

    /// <summary>
    /// Prints a world's star total as text under the given button rect, but only when that world's
    /// Activado flag is 1. The total comes from the key built by prefixing Estrellas, so "Mundo1"
    /// reads EstrellasMundo1; a stored 12 prints as 12/27.
    /// </summary>
    private void ImprimirEstadisticaMundo(Rect aRect, string nombreMundo)
    {
        // Rect width; the label offset scales with it so the text stays under the art whatever the
        // texture size.
        float w = aRect.xMax - aRect.xMin;
        int totalEstrellas = PlayerPrefs.GetInt("Estrellas" + nombreMundo);
        Rect posicionCalificacion = aRect;
        // The offset is 0.37 times the width, truncated by the int cast: a 150-pixel-wide button
        // gives 55.5, so the label sits 55 pixels below the button's top. Only y changes; the
        // label keeps the button's x, width and height.
        posicionCalificacion.y = aRect.y + (int)(0.37 * w);
        // A name matching no case draws nothing; world three's total is printed over 25, the other
        // two over 27.
        switch (nombreMundo)
        {
            case "Mundo1":
                if (PlayerPrefs.GetInt("Mundo1Activado") == 1)
                {
                    GUI.Label(posicionCalificacion, totalEstrellas.ToString() + "/27");
                }
                break;
            case "Mundo2":
                if (PlayerPrefs.GetInt("Mundo2Activado") == 1)
                {
                    GUI.Label(posicionCalificacion, totalEstrellas.ToString() + "/27");
                }
                break;
            case "Mundo3":
                if (PlayerPrefs.GetInt("Mundo3Activado") == 1)
                {
                    GUI.Label(posicionCalificacion, totalEstrellas.ToString() + "/25");
                }
                break;
        }

    }


    /// <summary>
    /// Draws one level slot for the world in MundoActual. The slot string and world pick a
    /// PlayerPrefs key and a scene index. A key value of -1 draws the world's lock art as an inert
    /// button; any other value draws the slot background, the number image and, for values 0 to 3,
    /// a rating image below. A press on an unlocked slot loads its scene directly or routes through
    /// a loading scene.
    /// </summary>
    private void MostrarBotonNivel(Rect aRect, string aNivel)
    {

        // Read on every call, so a change made by a world button takes effect on the next pass
        // with no other state.
        int mundoActual = PlayerPrefs.GetInt("MundoActual");
        // Rect is a value type, so these are independent copies; moving posicionCalificacion
        // leaves aRect and posicionNivel untouched.
        Rect posicionNivel = aRect;
        Rect posicionCalificacion = aRect;
        float w = aRect.xMax - aRect.xMin;

        // The rating sits 0.75 of the width lower, cast to int: a 70-pixel slot gives 52.5, so the
        // rating is 52 pixels down.
        posicionCalificacion.y += (int)(0.75 * w);
        // Only worlds 1 and 2 have branches; any other MundoActual leaves the slot blank.
        switch (mundoActual)
        {
            // World one: slot n uses key EstrellasNivel0n and scene index n + 2, so Primero reads
            // EstrellasNivel01 and loads scene 3, and Noveno reads EstrellasNivel09 and loads
            // scene 11.
            case 1:
                switch (aNivel)
                {
                    case "Primero":
                        // Anything but -1 counts as unlocked, including values outside 0 to 3;
                        // those show the number but no rating.
                        if (PlayerPrefs.GetInt("EstrellasNivel01") != -1)
                        {
                            iBotSkin.button.normal.background = fondoNivelMundo1;
                            iBotSkin.button.hover.background = fondoNivelMundo1On;
                            // The click sound plays before the scene load is requested.
                            if (Play(GUI.Button(aRect, string.Empty)))
                            {
                                // GetStreamProgressForLevel reports how much of a streamed scene
                                // is available, from 0 to 1; anything short of 1 goes through the
                                // loading scene instead of loading directly.
                                if (Application.GetStreamProgressForLevel(3) != 1.0f)
                                {
                                    // The target build index is stored under LevelToLoad before
                                    // switching to the scene named LoadingLevel, so the index is
                                    // still in PlayerPrefs after the scene change.
                                    PlayerPrefs.SetInt("LevelToLoad", 3);
                                    Application.LoadLevel("LoadingLevel");
                                }
                                else
                                {
                                    // Fully available, so build index 3 is loaded directly.
                                    Application.LoadLevel(3);
                                }

                            }
                            // The number image is drawn after the button in the same rect, so it
                            // sits on top of the background.
                            GUI.Box(posicionNivel, nivelPrimero);

                            // The stored star count picks one of four rating images.
                            switch (PlayerPrefs.GetInt("EstrellasNivel01"))
                            {
                                case 0:
                                    GUI.Box(posicionCalificacion, ceroEstrellas);
                                    break;
                                case 1:
                                    GUI.Box(posicionCalificacion, unaEstrellas);
                                    break;
                                case 2:
                                    GUI.Box(posicionCalificacion, dosEstrellas);
                                    break;
                                case 3:
                                    GUI.Box(posicionCalificacion, tresEstrellas);
                                    break;
                            }
                        }
                        else
                        {
                            // Locked slot: same lock art for idle and hover, and a press only
                            // plays the click sound.
                            iBotSkin.button.normal.background = nivelMundo1Lock;
                            iBotSkin.button.hover.background = nivelMundo1Lock;
                            if (Play(GUI.Button(aRect, string.Empty)))
                            {
                            }
                        }
                        break;
                    // Second slot of world one: key EstrellasNivel02 and scene 4. A fresh save
                    // holds -1 here, so it starts locked.
                    case "Segundo":
                        if (PlayerPrefs.GetInt("EstrellasNivel02") != -1)
                        {
                            iBotSkin.button.normal.background = fondoNivelMundo1;
                            iBotSkin.button.hover.background = fondoNivelMundo1On;
                            if (Play(GUI.Button(aRect, string.Empty)))
                            {
                                if (Application.GetStreamProgressForLevel(4) != 1.0f)
                                {
                                    PlayerPrefs.SetInt("LevelToLoad", 4);
                                    Application.LoadLevel("LoadingLevel");
                                }
                                else
                                {
                                    Application.LoadLevel(4);
                                }
                            }
                            GUI.Box(posicionNivel, nivelSegundo);

                            switch (PlayerPrefs.GetInt("EstrellasNivel02"))
                            {
                                case 0:
                                    GUI.Box(posicionCalificacion, ceroEstrellas);
                                    break;
                                case 1:
                                    GUI.Box(posicionCalificacion, unaEstrellas);
                                    break;
                                case 2:
                                    GUI.Box(posicionCalificacion, dosEstrellas);
                                    break;
                                case 3:
                                    GUI.Box(posicionCalificacion, tresEstrellas);
                                    break;
                            }
                        }
                        else
                        {
                            iBotSkin.button.normal.background = nivelMundo1Lock;
                            iBotSkin.button.hover.background = nivelMundo1Lock;
                            if (Play(GUI.Button(aRect, string.Empty)))
                            {
                            }
                        }
                        break;
                    // Third slot of world one: key EstrellasNivel03, scene 5, number image
                    // nivelTercero.
                    case "Tercero":
                        if (PlayerPrefs.GetInt("EstrellasNivel03") != -1)
                        {
                            iBotSkin.button.normal.background = fondoNivelMundo1;
                            iBotSkin.button.hover.background = fondoNivelMundo1On;
                            if (Play(GUI.Button(aRect, string.Empty)))
                            {
                                if (Application.GetStreamProgressForLevel(5) != 1.0f)
                                {
                                    PlayerPrefs.SetInt("LevelToLoad", 5);
                                    Application.LoadLevel("LoadingLevel");
                                }
                                else
                                {
                                    Application.LoadLevel(5);
                                }
                            }
                            GUI.Box(posicionNivel, nivelTercero);
                            switch (PlayerPrefs.GetInt("EstrellasNivel03"))
                            {
                                case 0:
                                    GUI.Box(posicionCalificacion, ceroEstrellas);
                                    break;
                                case 1:
                                    GUI.Box(posicionCalificacion, unaEstrellas);
                                    break;
                                case 2:
                                    GUI.Box(posicionCalificacion, dosEstrellas);
                                    break;
                                case 3:
                                    GUI.Box(posicionCalificacion, tresEstrellas);
                                    break;
                            }

                        }
                        else
                        {
                            iBotSkin.button.normal.background = nivelMundo1Lock;
                            iBotSkin.button.hover.background = nivelMundo1Lock;
                            if (Play(GUI.Button(aRect, string.Empty)))
                            {
                            }
                        }
                        break;
                    // Fourth slot of world one: key EstrellasNivel04, scene 6.
                    case "Cuarto":
                        if (PlayerPrefs.GetInt("EstrellasNivel04") != -1)
                        {
                            iBotSkin.button.normal.background = fondoNivelMundo1;
                            iBotSkin.button.hover.background = fondoNivelMundo1On;
                            if (Play(GUI.Button(aRect, string.Empty)))
                            {
                                if (Application.GetStreamProgressForLevel(6) != 1.0f)
                                {
                                    PlayerPrefs.SetInt("LevelToLoad", 6);
                                    Application.LoadLevel("LoadingLevel");
                                }
                                else
                                {
                                    Application.LoadLevel(6);
                                }

                            }
                            GUI.Box(posicionNivel, nivelCuarto);
                            switch (PlayerPrefs.GetInt("EstrellasNivel04"))
                            {
                                case 0:
                                    GUI.Box(posicionCalificacion, ceroEstrellas);
                                    break;
                                case 1:
                                    GUI.Box(posicionCalificacion, unaEstrellas);
                                    break;
                                case 2:
                                    GUI.Box(posicionCalificacion, dosEstrellas);
                                    break;
                                case 3:
                                    GUI.Box(posicionCalificacion, tresEstrellas);
                                    break;
                            }

                        }
                        else
                        {
                            iBotSkin.button.normal.background = nivelMundo1Lock;
                            iBotSkin.button.hover.background = nivelMundo1Lock;
                            if (Play(GUI.Button(aRect, string.Empty)))
                            {
                            }
                        }
                        break;
                    // Fifth slot of world one: key EstrellasNivel05, scene 7.
                    case "Quinto":
                        if (PlayerPrefs.GetInt("EstrellasNivel05") != -1)
                        {
                            iBotSkin.button.normal.background = fondoNivelMundo1;
                            iBotSkin.button.hover.background = fondoNivelMundo1On;
                            if (Play(GUI.Button(aRect, string.Empty)))
                            {
                                if (Application.GetStreamProgressForLevel(7) != 1.0f)
                                {
                                    PlayerPrefs.SetInt("LevelToLoad", 7);
                                    Application.LoadLevel("LoadingLevel");
                                }
                                else
                                {
                                    Application.LoadLevel(7);
                                }
                            }
                            GUI.Box(posicionNivel, nivelQuinto);
                            switch (PlayerPrefs.GetInt("EstrellasNivel05"))
                            {
                                case 0:
                                    GUI.Box(posicionCalificacion, ceroEstrellas);
                                    break;
                                case 1:
                                    GUI.Box(posicionCalificacion, unaEstrellas);
                                    break;
                                case 2:
                                    GUI.Box(posicionCalificacion, dosEstrellas);
                                    break;
                                case 3:
                                    GUI.Box(posicionCalificacion, tresEstrellas);
                                    break;
                            }
                        }
                        else
                        {
                            iBotSkin.button.normal.background = nivelMundo1Lock;
                            iBotSkin.button.hover.background = nivelMundo1Lock;
                            if (Play(GUI.Button(aRect, string.Empty)))
                            {
                            }
                        }
                        break;
                    // Sixth slot of world one: key EstrellasNivel06, scene 8.
                    case "Sexto":
                        if (PlayerPrefs.GetInt("EstrellasNivel06") != -1)
                        {
                            iBotSkin.button.normal.background = fondoNivelMundo1;
                            iBotSkin.button.hover.background = fondoNivelMundo1On;
                            if (Play(GUI.Button(aRect, string.Empty)))
                            {
                                if (Application.GetStreamProgressForLevel(8) != 1.0f)
                                {
                                    PlayerPrefs.SetInt("LevelToLoad", 8);
                                    Application.LoadLevel("LoadingLevel");
                                }
                                else
                                {
                                    Application.LoadLevel(8);
                                }
                            }
                            GUI.Box(posicionNivel, nivelSexto);
                            switch (PlayerPrefs.GetInt("EstrellasNivel06"))
                            {
                                case 0:
                                    GUI.Box(posicionCalificacion, ceroEstrellas);
                                    break;
                                case 1:
                                    GUI.Box(posicionCalificacion, unaEstrellas);
                                    break;
                                case 2:
                                    GUI.Box(posicionCalificacion, dosEstrellas);
                                    break;
                                case 3:
                                    GUI.Box(posicionCalificacion, tresEstrellas);
                                    break;
                            }
                        }
                        else
                        {
                            iBotSkin.button.normal.background = nivelMundo1Lock;
                            iBotSkin.button.hover.background = nivelMundo1Lock;
                            if (Play(GUI.Button(aRect, string.Empty)))
                            {
                            }
                        }
                        break;
                    // Seventh slot of world one: key EstrellasNivel07, scene 9.
                    case "Septimo":
                        if (PlayerPrefs.GetInt("EstrellasNivel07") != -1)
                        {
                            iBotSkin.button.normal.background = fondoNivelMundo1;
                            iBotSkin.button.hover.background = fondoNivelMundo1On;
                            if (Play(GUI.Button(aRect, string.Empty)))
                            {
                                if (Application.GetStreamProgressForLevel(9) != 1.0f)
                                {
                                    PlayerPrefs.SetInt("LevelToLoad", 9);
                                    Application.LoadLevel("LoadingLevel");
                                }
                                else
                                {
                                    Application.LoadLevel(9);
                                }
                            }
                            GUI.Box(posicionNivel, nivelSeptimo);
                            switch (PlayerPrefs.GetInt("EstrellasNivel07"))
                            {
                                case 0:
                                    GUI.Box(posicionCalificacion, ceroEstrellas);
                                    break;
                                case 1:
                                    GUI.Box(posicionCalificacion, unaEstrellas);
                                    break;
                                case 2:
                                    GUI.Box(posicionCalificacion, dosEstrellas);
                                    break;
                                case 3:
                                    GUI.Box(posicionCalificacion, tresEstrellas);
                                    break;
                            }
                        }
                        else
                        {
                            iBotSkin.button.normal.background = nivelMundo1Lock;
                            iBotSkin.button.hover.background = nivelMundo1Lock;
                            if (Play(GUI.Button(aRect, string.Empty)))
                            {
                            }
                        }
                        break;
                    // Eighth slot of world one: key EstrellasNivel08, scene 10.
                    case "Octavo":
                        if (PlayerPrefs.GetInt("EstrellasNivel08") != -1)
                        {
                            iBotSkin.button.normal.background = fondoNivelMundo1;
                            iBotSkin.button.hover.background = fondoNivelMundo1On;
                            if (Play(GUI.Button(aRect, string.Empty)))
                            {
                                if (Application.GetStreamProgressForLevel(10) != 1.0f)
                                {
                                    PlayerPrefs.SetInt("LevelToLoad", 10);
                                    Application.LoadLevel("LoadingLevel");
                                }
                                else
                                {
                                    Application.LoadLevel(10);
                                }
                            }
                            GUI.Box(posicionNivel, nivelOctavo);
                            switch (PlayerPrefs.GetInt("EstrellasNivel08"))
                            {
                                case 0:
                                    GUI.Box(posicionCalificacion, ceroEstrellas);
                                    break;
                                case 1:
                                    GUI.Box(posicionCalificacion, unaEstrellas);
                                    break;
                                case 2:
                                    GUI.Box(posicionCalificacion, dosEstrellas);
                                    break;
                                case 3:
                                    GUI.Box(posicionCalificacion, tresEstrellas);
                                    break;
                            }
                        }
                        else
                        {
                            iBotSkin.button.normal.background = nivelMundo1Lock;
                            iBotSkin.button.hover.background = nivelMundo1Lock;
                            if (Play(GUI.Button(aRect, string.Empty)))
                            {
                            }
                        }
                        break;
                    // Last slot of world one: key EstrellasNivel09, scene 11.
                    case "Noveno":
                        if (PlayerPrefs.GetInt("EstrellasNivel09") != -1)
                        {
                            iBotSkin.button.normal.background = fondoNivelMundo1;
                            iBotSkin.button.hover.background = fondoNivelMundo1On;
                            if (Play(GUI.Button(aRect, string.Empty)))
                            {
                                if (Application.GetStreamProgressForLevel(11) != 1.0f)
                                {
                                    PlayerPrefs.SetInt("LevelToLoad", 11);
                                    Application.LoadLevel("LoadingLevel");
                                }
                                else
                                {
                                    Application.LoadLevel(11);
                                }
                            }
                            GUI.Box(posicionNivel, nivelNoveno);
                            switch (PlayerPrefs.GetInt("EstrellasNivel09"))
                            {
                                case 0:
                                    GUI.Box(posicionCalificacion, ceroEstrellas);
                                    break;
                                case 1:
                                    GUI.Box(posicionCalificacion, unaEstrellas);
                                    break;
                                case 2:
                                    GUI.Box(posicionCalificacion, dosEstrellas);
                                    break;
                                case 3:
                                    GUI.Box(posicionCalificacion, tresEstrellas);
                                    break;
                            }
                        }
                        else
                        {
                            iBotSkin.button.normal.background = nivelMundo1Lock;
                            iBotSkin.button.hover.background = nivelMundo1Lock;
                            if (Play(GUI.Button(aRect, string.Empty)))
                            {
                            }
                        }
                        break;
                }
                break;
            // World two: slot n uses key EstrellasNivel(n + 9) and scene index n + 11, with
            // fondoNivelMundo2 backgrounds and nivelMundo2Lock when locked. Example: Primero reads
            // EstrellasNivel10 and loads scene 12; Noveno reads EstrellasNivel18 and loads scene
            // 20.
            case 2:
                switch (aNivel)
                {
                    case "Primero":
                        // Same test as world one: -1 means locked.
                        if (PlayerPrefs.GetInt("EstrellasNivel10") != -1)
                        {
                            iBotSkin.button.normal.background = fondoNivelMundo2;
                            iBotSkin.button.hover.background = fondoNivelMundo2On;
                            if (Play(GUI.Button(aRect, string.Empty)))
                            {
                                // First slot of world two streams or loads scene 12.
                                if (Application.GetStreamProgressForLevel(12) != 1.0f)
                                {
                                    PlayerPrefs.SetInt("LevelToLoad", 12);
                                    Application.LoadLevel("LoadingLevel");
                                }
                                else
                                {
                                    Application.LoadLevel(12);
                                }
                            }
                            // Number image for this slot is nivelDiez.
                            GUI.Box(posicionNivel, nivelDiez);

                            switch (PlayerPrefs.GetInt("EstrellasNivel10"))
                            {
                                case 0:
                                    GUI.Box(posicionCalificacion, ceroEstrellas);
                                    break;
                                case 1:
                                    GUI.Box(posicionCalificacion, unaEstrellas);
                                    break;
                                case 2:
                                    GUI.Box(posicionCalificacion, dosEstrellas);
                                    break;
                                case 3:
                                    GUI.Box(posicionCalificacion, tresEstrellas);
                                    break;
                            }
                        }
                        else
                        {
                            // Locked world-two slots use the world two lock art.
                            iBotSkin.button.normal.background = nivelMundo2Lock;
                            iBotSkin.button.hover.background = nivelMundo2Lock;
                            if (Play(GUI.Button(aRect, string.Empty)))
                            {
                            }
                        }
                        break;
                    // Second slot of world two: key EstrellasNivel11, scene 13, number image
                    // nivelOnce.
                    case "Segundo":
                        if (PlayerPrefs.GetInt("EstrellasNivel11") != -1)
                        {
                            iBotSkin.button.normal.background = fondoNivelMundo2;
                            iBotSkin.button.hover.background = fondoNivelMundo2On;
                            if (Play(GUI.Button(aRect, string.Empty)))
                            {
                                if (Application.GetStreamProgressForLevel(13) != 1.0f)
                                {
                                    PlayerPrefs.SetInt("LevelToLoad", 13);
                                    Application.LoadLevel("LoadingLevel");
                                }
                                else
                                {
                                    Application.LoadLevel(13);
                                }
                            }
                            GUI.Box(posicionNivel, nivelOnce);

                            switch (PlayerPrefs.GetInt("EstrellasNivel11"))
                            {
                                case 0:
                                    GUI.Box(posicionCalificacion, ceroEstrellas);
                                    break;
                                case 1:
                                    GUI.Box(posicionCalificacion, unaEstrellas);
                                    break;
                                case 2:
                                    GUI.Box(posicionCalificacion, dosEstrellas);
                                    break;
                                case 3:
                                    GUI.Box(posicionCalificacion, tresEstrellas);
                                    break;
                            }
                        }
                        else
                        {
                            iBotSkin.button.normal.background = nivelMundo2Lock;
                            iBotSkin.button.hover.background = nivelMundo2Lock;
                            if (Play(GUI.Button(aRect, string.Empty)))
                            {
                            }
                        }
                        break;
                    // Third slot of world two: key EstrellasNivel12, scene 14, number image
                    // nivelDoce.
                    case "Tercero":
                        if (PlayerPrefs.GetInt("EstrellasNivel12") != -1)
                        {
                            iBotSkin.button.normal.background = fondoNivelMundo2;
                            iBotSkin.button.hover.background = fondoNivelMundo2On;
                            if (Play(GUI.Button(aRect, string.Empty)))
                            {
                                if (Application.GetStreamProgressForLevel(14) != 1.0f)
                                {
                                    PlayerPrefs.SetInt("LevelToLoad", 14);
                                    Application.LoadLevel("LoadingLevel");
                                }
                                else
                                {
                                    Application.LoadLevel(14);
                                }
                            }
                            GUI.Box(posicionNivel, nivelDoce);

                            switch (PlayerPrefs.GetInt("EstrellasNivel12"))
                            {
                                case 0:
                                    GUI.Box(posicionCalificacion, ceroEstrellas);
                                    break;
                                case 1:
                                    GUI.Box(posicionCalificacion, unaEstrellas);
                                    break;
                                case 2:
                                    GUI.Box(posicionCalificacion, dosEstrellas);
                                    break;
                                case 3:
                                    GUI.Box(posicionCalificacion, tresEstrellas);
                                    break;
                            }
                        }
                        else
                        {
                            iBotSkin.button.normal.background = nivelMundo2Lock;
                            iBotSkin.button.hover.background = nivelMundo2Lock;
                            if (Play(GUI.Button(aRect, string.Empty)))
                            {
                            }
                        }
                        break;
                    // Fourth slot of world two: key EstrellasNivel13, scene 15, number image
                    // nivelTrece.
                    case "Cuarto":
                        if (PlayerPrefs.GetInt("EstrellasNivel13") != -1)
                        {
                            iBotSkin.button.normal.background = fondoNivelMundo2;
                            iBotSkin.button.hover.background = fondoNivelMundo2On;
                            if (Play(GUI.Button(aRect, string.Empty)))
                            {
                                if (Application.GetStreamProgressForLevel(15) != 1.0f)
                                {
                                    PlayerPrefs.SetInt("LevelToLoad", 15);
                                    Application.LoadLevel("LoadingLevel");
                                }
                                else
                                {
                                    Application.LoadLevel(15);
                                }
                            }
                            GUI.Box(posicionNivel, nivelTrece);

                            switch (PlayerPrefs.GetInt("EstrellasNivel13"))
                            {
                                case 0:
                                    GUI.Box(posicionCalificacion, ceroEstrellas);
                                    break;
                                case 1:
                                    GUI.Box(posicionCalificacion, unaEstrellas);
                                    break;
                                case 2:
                                    GUI.Box(posicionCalificacion, dosEstrellas);
                                    break;
                                case 3:
                                    GUI.Box(posicionCalificacion, tresEstrellas);
                                    break;
                            }
                        }
                        else
                        {
                            iBotSkin.button.normal.background = nivelMundo2Lock;
                            iBotSkin.button.hover.background = nivelMundo2Lock;
                            if (Play(GUI.Button(aRect, string.Empty)))
                            {
                            }
                        }
                        break;
                    // Fifth slot of world two: key EstrellasNivel14, scene 16, number image
                    // nivelCatorce.
                    case "Quinto":
                        if (PlayerPrefs.GetInt("EstrellasNivel14") != -1)
                        {
                            iBotSkin.button.normal.background = fondoNivelMundo2;
                            iBotSkin.button.hover.background = fondoNivelMundo2On;
                            if (Play(GUI.Button(aRect, string.Empty)))
                            {
                                if (Application.GetStreamProgressForLevel(16) != 1.0f)
                                {
                                    PlayerPrefs.SetInt("LevelToLoad", 16);
                                    Application.LoadLevel("LoadingLevel");
                                }
                                else
                                {
                                    Application.LoadLevel(16);
                                }
                            }
                            GUI.Box(posicionNivel, nivelCatorce);

                            switch (PlayerPrefs.GetInt("EstrellasNivel14"))
                            {
                                case 0:
                                    GUI.Box(posicionCalificacion, ceroEstrellas);
                                    break;
                                case 1:
                                    GUI.Box(posicionCalificacion, unaEstrellas);
                                    break;
                                case 2:
                                    GUI.Box(posicionCalificacion, dosEstrellas);
                                    break;
                                case 3:
                                    GUI.Box(posicionCalificacion, tresEstrellas);
                                    break;
                            }
                        }
                        else
                        {
                            iBotSkin.button.normal.background = nivelMundo2Lock;
                            iBotSkin.button.hover.background = nivelMundo2Lock;
                            if (Play(GUI.Button(aRect, string.Empty)))
                            {
                            }
                        }
                        break;
                    // Sixth slot of world two: key EstrellasNivel15, scene 17, number image
                    // nivelQuince.
                    case "Sexto":
                        if (PlayerPrefs.GetInt("EstrellasNivel15") != -1)
                        {
                            iBotSkin.button.normal.background = fondoNivelMundo2;
                            iBotSkin.button.hover.background = fondoNivelMundo2On;
                            if (Play(GUI.Button(aRect, string.Empty)))
                            {
                                if (Application.GetStreamProgressForLevel(17) != 1.0f)
                                {
                                    PlayerPrefs.SetInt("LevelToLoad", 17);
                                    Application.LoadLevel("LoadingLevel");
                                }
                                else
                                {
                                    Application.LoadLevel(17);
                                }
                            }
                            GUI.Box(posicionNivel, nivelQuince);

                            switch (PlayerPrefs.GetInt("EstrellasNivel15"))
                            {
                                case 0:
                                    GUI.Box(posicionCalificacion, ceroEstrellas);
                                    break;
                                case 1:
                                    GUI.Box(posicionCalificacion, unaEstrellas);
                                    break;
                                case 2:
                                    GUI.Box(posicionCalificacion, dosEstrellas);
                                    break;
                                case 3:
                                    GUI.Box(posicionCalificacion, tresEstrellas);
                                    break;
                            }
                        }
                        else
                        {
                            iBotSkin.button.normal.background = nivelMundo2Lock;
                            iBotSkin.button.hover.background = nivelMundo2Lock;
                            if (Play(GUI.Button(aRect, string.Empty)))
                            {
                            }
                        }
                        break;
                    // Seventh slot of world two: key EstrellasNivel16, scene 18, number image
                    // nivelDieciseis.
                    case "Septimo":
                        if (PlayerPrefs.GetInt("EstrellasNivel16") != -1)
                        {
                            iBotSkin.button.normal.background = fondoNivelMundo2;
                            iBotSkin.button.hover.background = fondoNivelMundo2On;
                            if (Play(GUI.Button(aRect, string.Empty)))
                            {
                                if (Application.GetStreamProgressForLevel(18) != 1.0f)
                                {
                                    PlayerPrefs.SetInt("LevelToLoad", 18);
                                    Application.LoadLevel("LoadingLevel");
                                }
                                else
                                {
                                    Application.LoadLevel(18);
                                }
                            }
                            GUI.Box(posicionNivel, nivelDieciseis);

                            switch (PlayerPrefs.GetInt("EstrellasNivel16"))
                            {
                                case 0:
                                    GUI.Box(posicionCalificacion, ceroEstrellas);
                                    break;
                                case 1:
                                    GUI.Box(posicionCalificacion, unaEstrellas);
                                    break;
                                case 2:
                                    GUI.Box(posicionCalificacion, dosEstrellas);
                                    break;
                                case 3:
                                    GUI.Box(posicionCalificacion, tresEstrellas);
                                    break;
                            }
                        }
                        else
                        {
                            iBotSkin.button.normal.background = nivelMundo2Lock;
                            iBotSkin.button.hover.background = nivelMundo2Lock;
                            if (Play(GUI.Button(aRect, string.Empty)))
                            {
                            }
                        }
                        break;
                    // Eighth slot of world two: key EstrellasNivel17, scene 19, number image
                    // nivelDiecisiete.
                    case "Octavo":
                        if (PlayerPrefs.GetInt("EstrellasNivel17") != -1)
                        {
                            iBotSkin.button.normal.background = fondoNivelMundo2;
                            iBotSkin.button.hover.background = fondoNivelMundo2On;
                            if (Play(GUI.Button(aRect, string.Empty)))
                            {
                                if (Application.GetStreamProgressForLevel(19) != 1.0f)
                                {
                                    PlayerPrefs.SetInt("LevelToLoad", 19);
                                    Application.LoadLevel("LoadingLevel");
                                }
                                else
                                {
                                    Application.LoadLevel(19);
                                }
                            }
                            GUI.Box(posicionNivel, nivelDiecisiete);

                            switch (PlayerPrefs.GetInt("EstrellasNivel17"))
                            {
                                case 0:
                                    GUI.Box(posicionCalificacion, ceroEstrellas);
                                    break;
                                case 1:
                                    GUI.Box(posicionCalificacion, unaEstrellas);
                                    break;
                                case 2:
                                    GUI.Box(posicionCalificacion, dosEstrellas);
                                    break;
                                case 3:
                                    GUI.Box(posicionCalificacion, tresEstrellas);
                                    break;
                            }
                        }
                        else
                        {
                            iBotSkin.button.normal.background = nivelMundo2Lock;
                            iBotSkin.button.hover.background = nivelMundo2Lock;
                            if (Play(GUI.Button(aRect, string.Empty)))
                            {
                            }
                        }
                        break;
                    // Last slot of world two: key EstrellasNivel18, scene 20, number image
                    // nivelDieciocho.
                    case "Noveno":
                        if (PlayerPrefs.GetInt("EstrellasNivel18") != -1)
                        {
                            iBotSkin.button.normal.background = fondoNivelMundo2;
                            iBotSkin.button.hover.background = fondoNivelMundo2On;
                            if (Play(GUI.Button(aRect, string.Empty)))
                            {
                                if (Application.GetStreamProgressForLevel(20) != 1.0f)
                                {
                                    PlayerPrefs.SetInt("LevelToLoad", 20);
                                    Application.LoadLevel("LoadingLevel");
                                }
                                else
                                {
                                    Application.LoadLevel(20);
                                }
                            }
                            GUI.Box(posicionNivel, nivelDieciocho);

                            switch (PlayerPrefs.GetInt("EstrellasNivel18"))
                            {
                                case 0:
                                    GUI.Box(posicionCalificacion, ceroEstrellas);
                                    break;
                                case 1:
                                    GUI.Box(posicionCalificacion, unaEstrellas);
                                    break;
                                case 2:
                                    GUI.Box(posicionCalificacion, dosEstrellas);
                                    break;
                                case 3:
                                    GUI.Box(posicionCalificacion, tresEstrellas);
                                    break;
                            }
                        }
                        else
                        {
                            iBotSkin.button.normal.background = nivelMundo2Lock;
                            iBotSkin.button.hover.background = nivelMundo2Lock;
                            if (Play(GUI.Button(aRect, string.Empty)))
                            {
                            }
                        }
                        break;
                }
                break;

            

        }
    }

    /// <summary>
    /// Restores the time scale, loads the audio switches, sets the layout offsets, then starts the
    /// title screen's entry tweens. The offsets must be set before EntradaMenuPrincipal because
    /// each tween's positions are computed when the tween is created.
    /// </summary>
    void Start()
    {
        // iTween runs on scaled time by default, so a time scale of 0 would leave every menu tween
        // stuck at its start.
        Time.timeScale = 1.0f;
        //--------------------------------------------
        // Audio
        //--------------------------------------------		
        if (PlayerPrefs.HasKey("MusicOn"))
        {
            // Music on means volume 0.5 and off means 0, the same pair of values PlayMusic uses.
            if (PlayerPrefs.GetInt("MusicOn") == 1)
            {
                musica = true;
                audio.volume = 0.5f;
            }
            else
            {
                musica = false;
                audio.volume = 0.0f;
            }
        }
        else { 
            // Missing key: music defaults to on and that default is stored at once.
            PlayerPrefs.SetInt("MusicOn", 1);
            musica = true;
            audio.volume = 0.5f;
        }

        // Sound switch: a missing key defaults to on and is stored; there is no volume to apply
        // here, the flag is only read when clicks play.
        if (PlayerPrefs.HasKey("SoundOn"))
        {
            if (PlayerPrefs.GetInt("SoundOn") == 1)
            {
                sonido = true;
            }
            else
            {
                sonido = false;
            }
        }
        else { 
            // Writing the default now means Play later finds SoundOn present and equal to 1.
            PlayerPrefs.SetInt("SoundOn", 1);
            sonido = true;
        }

        
            // Shifts every layout position 80 pixels left and 60 up; for example the play button's
            // target becomes x = 150 - 80 = 70 and y = 250 - 60 = 190.
            ajusteX = -80;
            ajusteY = -60;  
       
        // The title screen is the first screen shown; all others begin with all-zero rects.
        EntradaMenuPrincipal();
    }

    /// <summary>
    /// Slides the about screen in: the logo rises from y = 840 to y = 30 (with ajusteY = -60) over
    /// 1.5 seconds, and the back button rises from 740 to 415 over one second. Both use
    /// easeOutCubic, so they slow into place without overshoot.
    /// </summary>
    public void EntradaAbout()
    {

        // Centered horizontally with integer division: a Screen.width of 800 and a 300-pixel logo
        // give x = 400 - 150 = 250. Screen.width is read when the tween is created, so a later
        // resize does not recenter it.
        iTween.ValueTo(gameObject, iTween.Hash("from", new Rect(Screen.width / 2 - miteBexLogo.width / 2,900+ajusteY,miteBexLogo.width,miteBexLogo.height),
										"to",new Rect(Screen.width / 2 - miteBexLogo.width / 2,90+ajusteY,miteBexLogo.width,miteBexLogo.height),							
										"onupdate", "MovermiteBexLogoRect",
										"easeType","easeOutCubic",
										"time", 1.5
										));


        // Sized from backToModeMenuON although the button draws the backToWorldMenu textures; the
        // background is fit into this rect.
        iTween.ValueTo(gameObject, iTween.Hash("from", new Rect(160+ajusteX, 800+ajusteY, backToModeMenuON.width, backToModeMenuON.height),
                                        "to", new Rect(160+ajusteX, 475+ajusteY, backToModeMenuON.width, backToModeMenuON.height),
                                        "onupdate", "MoverBackToMainMenuRect",
                                        "easeType", "easeOutCubic",
                                        "time", 1.0
                                        ));



    }

    /// <summary>
    /// Mirror of EntradaAbout with from and to swapped, so the logo sinks back to 840 and the back
    /// button to 740 over the same durations.
    /// </summary>
    public void SalidaAbout()
    {

        // The from positions must match EntradaAbout's to positions; otherwise the logo would jump
        // at the start of the exit.
        iTween.ValueTo(gameObject, iTween.Hash("to", new Rect(Screen.width / 2 - miteBexLogo.width / 2, 900+ajusteY, miteBexLogo.width, miteBexLogo.height),
                                        "from", new Rect(Screen.width / 2 - miteBexLogo.width / 2, 90+ajusteY, miteBexLogo.width, miteBexLogo.height),
                                        "onupdate", "MovermiteBexLogoRect",
                                        "easeType", "easeOutCubic",
                                        "time", 1.5
                                        ));


        iTween.ValueTo(gameObject, iTween.Hash("to", new Rect(160+ajusteX, 800+ajusteY, backToModeMenuON.width, backToModeMenuON.height),
                                        "from", new Rect(160+ajusteX, 475+ajusteY, backToModeMenuON.width, backToModeMenuON.height),
                                        "onupdate", "MoverBackToMainMenuRect",
                                        "easeType", "easeOutCubic",
                                        "time", 1.0
                                        ));



    }

    /// <summary>
    /// Slides the reset dialog out to the left, the prompt to x = -480 and the yes and no buttons
    /// to -280 (with ajusteX = -80), and drops the sponsor logo to y = 740. easeOutBack goes
    /// slightly past its target before settling.
    /// </summary>
    public void SalidaResetGame()
    {
        // The prompt starts from its centered position, the same one EntradaResetGame ends on.
        iTween.ValueTo(gameObject, iTween.Hash("to", new Rect(-400+ajusteX, 180+ajusteY, wantDelete.width, wantDelete.height),
                                        "from", new Rect(Screen.width / 2 - wantDelete.width / 2, 180+ajusteY, wantDelete.width, wantDelete.height),
                                        "onupdate", "MoverWantDeleteRect",
                                        "easeType", "easeOutBack",
                                        "time", 1.0
                                        ));

        iTween.ValueTo(gameObject, iTween.Hash("to", new Rect(-200+ajusteX, 300+ajusteY, yes.width, yes.height),
                                        "from", new Rect(Screen.width / 2 - yes.width / 2, 300+ajusteY, yes.width, yes.height),
                                        "onupdate", "MoverYesRect",
                                        "easeType", "easeOutBack",
                                        "time", 1.0
                                        ));

        iTween.ValueTo(gameObject, iTween.Hash("to", new Rect(-200+ajusteX, 350+ajusteY, no.width, no.height),
                                        "from", new Rect(Screen.width / 2 - no.width / 2, 350+ajusteY, no.width, no.height),
                                        "onupdate", "MoverNoRect",
                                        "easeType", "easeOutBack",
                                        "time", 1.0
                                        ));

		// The sponsor logo is shared by several screens: each Salida here sends it down, and each
		// Entrada other than EntradaAbout brings it back to y = 350.
		iTween.ValueTo (gameObject, iTween.Hash("to", new Rect (Screen.width / 2 - sponsorLogo.width / 2,800+ajusteY, sponsorLogo.width, sponsorLogo.height),
    										"from", new Rect (Screen.width / 2 - sponsorLogo.width / 2,410+ajusteY, sponsorLogo.width, sponsorLogo.height),							
    										"onupdate", "MoverSponsorLogoRect",
    										"easeType","easeOutCubic",
    										"time", 1.0
    										));
    }
    /// <summary>
    /// Slides the reset dialog in from x = -280 with delays of 0.5, 0.75 and 1.0 seconds, so the
    /// prompt, yes and no arrive one after another while the title screen leaves. Targets are
    /// centered: with a Screen.width of 800 and a 200-pixel yes image, yes lands at x = 300, y =
    /// 240.
    /// </summary>
    public void EntradaResetGame()
    {
        // Enters from x = -280 although SalidaResetGame sends the prompt to -480, so the prompt
        // jumps to -280 when it next enters.
        iTween.ValueTo(gameObject, iTween.Hash("from", new Rect(-200+ajusteX, 180+ajusteY, wantDelete.width, wantDelete.height),
                                        "to", new Rect(Screen.width / 2 - wantDelete.width / 2, 180+ajusteY, wantDelete.width, wantDelete.height),
                                        "onupdate", "MoverWantDeleteRect",
                                        "easeType", "easeOutBack",
                                        "time", 1.0,
                                        "delay", 0.5
                                        ));

        // Yes lands 120 pixels below the prompt, at y = 240.
        iTween.ValueTo(gameObject, iTween.Hash("from", new Rect(-200+ajusteX, 300+ajusteY, yes.width, yes.height),
                                        "to", new Rect(Screen.width / 2 - yes.width / 2, 300+ajusteY, yes.width, yes.height),
                                        "onupdate", "MoverYesRect",
                                        "easeType", "easeOutBack",
                                        "time", 1.0,
                                        "delay", 0.75
                                        ));

        iTween.ValueTo(gameObject, iTween.Hash("from", new Rect(-200+ajusteX, 350+ajusteY, no.width, no.height),
                                        "to", new Rect(Screen.width / 2 - no.width / 2, 350+ajusteY, no.width, no.height),
                                        "onupdate", "MoverNoRect",
                                        "easeType", "easeOutBack",
                                        "time", 1.0,
                                        "delay", 1.0
                                        ));



		// Rises from 740 to 350 over 1.5 seconds with no delay.
		iTween.ValueTo (gameObject, iTween.Hash("from", new Rect (Screen.width / 2 - sponsorLogo.width / 2,800+ajusteY, sponsorLogo.width, sponsorLogo.height),							
    										"to", new Rect (Screen.width / 2 - sponsorLogo.width / 2,410+ajusteY, sponsorLogo.width, sponsorLogo.height),							
    										"onupdate", "MoverSponsorLogoRect",
    										"easeType","easeOutCubic",
    										"time", 1.5
    										));


    }

    /// <summary>
    /// Slides the level grid out to x = -280 and the back button down to y = 740, and drops the
    /// sponsor logo. The string names a method sent as the onstart message of the title tween,
    /// which is how the next screen begins; OnGUI passes EntradaSeleccionarMundo.
    /// </summary>
    public void SalidadSeleccionarNivel(string cargarPantalla)
    {

        // Only this tween carries onstart, so the next screen's entry fires once per exit.
        iTween.ValueTo(gameObject, iTween.Hash("to", new Rect(-200+ajusteX, 100+ajusteY, seleccionarNivel.width, seleccionarNivel.height),
                                        "from", new Rect(120+ajusteX, 100+ajusteY, seleccionarNivel.width, seleccionarNivel.height),
                                        "onupdate", "MoverSeleccionarNivelRect",
                                        "easeType", "easeOutBack",
                                        "time", 1.0,
                                        "onstart", cargarPantalla
                                        ));

        // Every slot rect is sized from fondoNivelMundo1, even while world two is shown, so world
        // two's art is fit into world one's dimensions.
        iTween.ValueTo(gameObject, iTween.Hash("to", new Rect(-200+ajusteX, 140+ajusteY, fondoNivelMundo1.width, fondoNivelMundo1.height),
                                        "from", new Rect(260+ajusteX, 140+ajusteY, fondoNivelMundo1.width, fondoNivelMundo1.height),
                                        "onupdate", "MoverNivelUnoRect",
                                        "easeType", "easeOutBack",
                                        "time", 1.0
                                        ));

        iTween.ValueTo(gameObject, iTween.Hash("to", new Rect(-200+ajusteX, 140+ajusteY, fondoNivelMundo1.width, fondoNivelMundo1.height),
                                        "from", new Rect(360+ajusteX, 140+ajusteY, fondoNivelMundo1.width, fondoNivelMundo1.height),
                                        "onupdate", "MoverNivelDosRect",
                                        "easeType", "easeOutBack",
                                        "time", 1.0
                                        ));

        iTween.ValueTo(gameObject, iTween.Hash("to", new Rect(-200+ajusteX, 140+ajusteY, fondoNivelMundo1.width, fondoNivelMundo1.height),
                                        "from", new Rect(460+ajusteX, 140+ajusteY, fondoNivelMundo1.width, fondoNivelMundo1.height),
                                        "onupdate", "MoverNivelTresRect",
                                        "easeType", "easeOutBack",
                                        "time", 1.0
                                        ));

        iTween.ValueTo(gameObject, iTween.Hash("to", new Rect(-200+ajusteX, 230+ajusteY, fondoNivelMundo1.width, fondoNivelMundo1.height),
                                        "from", new Rect(260+ajusteX, 230+ajusteY, fondoNivelMundo1.width, fondoNivelMundo1.height),
                                        "onupdate", "MoverNivelCuatroRect",
                                        "easeType", "easeOutBack",
                                        "time", 1.0
                                        ));

        iTween.ValueTo(gameObject, iTween.Hash("to", new Rect(-200+ajusteX, 230+ajusteY, fondoNivelMundo1.width, fondoNivelMundo1.height),
                                        "from", new Rect(360+ajusteX, 230+ajusteY, fondoNivelMundo1.width, fondoNivelMundo1.height),
                                        "onupdate", "MoverNivelCincoRect",
                                        "easeType", "easeOutBack",
                                        "time", 1.0
                                        ));

        iTween.ValueTo(gameObject, iTween.Hash("to", new Rect(-200+ajusteX, 230+ajusteY, fondoNivelMundo1.width, fondoNivelMundo1.height),
                                        "from", new Rect(460+ajusteX, 230+ajusteY, fondoNivelMundo1.width, fondoNivelMundo1.height),
                                        "onupdate", "MoverNivelSeisRect",
                                        "easeType", "easeOutBack",
                                        "time", 1.0
                                        ));

        iTween.ValueTo(gameObject, iTween.Hash("to", new Rect(-200+ajusteX, 320+ajusteY, fondoNivelMundo1.width, fondoNivelMundo1.height),
                                        "from", new Rect(260+ajusteX, 320+ajusteY, fondoNivelMundo1.width, fondoNivelMundo1.height),
                                        "onupdate", "MoverNivelSieteRect",
                                        "easeType", "easeOutBack",
                                        "time", 1.0
                                        ));

        iTween.ValueTo(gameObject, iTween.Hash("to", new Rect(-200+ajusteX, 320+ajusteY, fondoNivelMundo1.width, fondoNivelMundo1.height),
                                        "from", new Rect(360+ajusteX, 320+ajusteY, fondoNivelMundo1.width, fondoNivelMundo1.height),
                                        "onupdate", "MoverNivelOchoRect",
                                        "easeType", "easeOutBack",
                                        "time", 1.0
                                        ));

        iTween.ValueTo(gameObject, iTween.Hash("to", new Rect(-200+ajusteX, 320+ajusteY, fondoNivelMundo1.width, fondoNivelMundo1.height),
                                        "from", new Rect(460+ajusteX, 320+ajusteY, fondoNivelMundo1.width, fondoNivelMundo1.height),
                                        "onupdate", "MoverNivelNueveRect",
                                        "easeType", "easeOutBack",
                                        "time", 1.0
                                        ));

        // The back button exits downward rather than to the left.
        iTween.ValueTo(gameObject, iTween.Hash("to", new Rect(160+ajusteX, 800+ajusteY, backToModeMenuON.width, backToModeMenuON.height),
                                        "from", new Rect(160+ajusteX, 475+ajusteY, backToModeMenuON.width, backToModeMenuON.height),
                                        "onupdate", "MoverBackToWorldMenuRect",
                                        "easeType", "easeOutCubic",
                                        "time", 1.0
                                        ));

		// Sponsor logo drops to y = 740 over one second.
		iTween.ValueTo (gameObject, iTween.Hash("to", new Rect (Screen.width / 2 - sponsorLogo.width / 2,800+ajusteY, sponsorLogo.width, sponsorLogo.height),							
    										"from", new Rect (Screen.width / 2 - sponsorLogo.width / 2,410+ajusteY, sponsorLogo.width, sponsorLogo.height),							
    										"onupdate", "MoverSponsorLogoRect",
    										"easeType","easeOutCubic",
    										"time", 1.0
    										));

    }
    /// <summary>
    /// Slides the level title to x = 40 and the nine slots into a grid with columns at 180, 280 and
    /// 380 and rows at 80, 170 and 260 (after the -80 and -60 offsets), all from x = -280 over one
    /// second. The back button and sponsor logo rise after a 0.25-second delay, to y = 415 and y =
    /// 350.
    /// </summary>
    public void EntradaSeleccionarNivel()
    {

        // The title carries no onstart; entering needs no follow-up message.
        iTween.ValueTo(gameObject, iTween.Hash("from", new Rect(-200+ajusteX, 100+ajusteY, seleccionarNivel.width, seleccionarNivel.height),
                                        "to", new Rect(120+ajusteX, 100+ajusteY, seleccionarNivel.width, seleccionarNivel.height),
                                        "onupdate", "MoverSeleccionarNivelRect",
                                        "easeType", "easeOutBack",
                                        "time", 1.0
                                        ));

        // The slots carry no delay, so all nine land together; only the bottom elements are
        // staggered.
        iTween.ValueTo(gameObject, iTween.Hash("from", new Rect(-200+ajusteX, 140+ajusteY, fondoNivelMundo1.width, fondoNivelMundo1.height),
                                        "to", new Rect(260+ajusteX, 140+ajusteY, fondoNivelMundo1.width, fondoNivelMundo1.height),
                                        "onupdate", "MoverNivelUnoRect",
                                        "easeType", "easeOutBack",
                                        "time", 1.0
                                        ));

        iTween.ValueTo(gameObject, iTween.Hash("from", new Rect(-200+ajusteX, 140+ajusteY, fondoNivelMundo1.width, fondoNivelMundo1.height),
                                        "to", new Rect(360+ajusteX, 140+ajusteY, fondoNivelMundo1.width, fondoNivelMundo1.height),
                                        "onupdate", "MoverNivelDosRect",
                                        "easeType", "easeOutBack",
                                        "time", 1.0
                                        ));

        iTween.ValueTo(gameObject, iTween.Hash("from", new Rect(-200+ajusteX, 140+ajusteY, fondoNivelMundo1.width, fondoNivelMundo1.height),
                                        "to", new Rect(460+ajusteX, 140+ajusteY, fondoNivelMundo1.width, fondoNivelMundo1.height),
                                        "onupdate", "MoverNivelTresRect",
                                        "easeType", "easeOutBack",
                                        "time", 1.0
                                        ));

        iTween.ValueTo(gameObject, iTween.Hash("from", new Rect(-200+ajusteX, 230+ajusteY, fondoNivelMundo1.width, fondoNivelMundo1.height),
                                        "to", new Rect(260+ajusteX, 230+ajusteY, fondoNivelMundo1.width, fondoNivelMundo1.height),
                                        "onupdate", "MoverNivelCuatroRect",
                                        "easeType", "easeOutBack",
                                        "time", 1.0
                                        ));

        iTween.ValueTo(gameObject, iTween.Hash("from", new Rect(-200+ajusteX, 230+ajusteY, fondoNivelMundo1.width, fondoNivelMundo1.height),
                                        "to", new Rect(360+ajusteX, 230+ajusteY, fondoNivelMundo1.width, fondoNivelMundo1.height),
                                        "onupdate", "MoverNivelCincoRect",
                                        "easeType", "easeOutBack",
                                        "time", 1.0
                                        ));

        iTween.ValueTo(gameObject, iTween.Hash("from", new Rect(-200+ajusteX, 230+ajusteY, fondoNivelMundo1.width, fondoNivelMundo1.height),
                                        "to", new Rect(460+ajusteX, 230+ajusteY, fondoNivelMundo1.width, fondoNivelMundo1.height),
                                        "onupdate", "MoverNivelSeisRect",
                                        "easeType", "easeOutBack",
                                        "time", 1.0
                                        ));

        iTween.ValueTo(gameObject, iTween.Hash("from", new Rect(-200 +  ajusteX, 320+ajusteY, fondoNivelMundo1.width, fondoNivelMundo1.height),
                                        "to", new Rect(260+ajusteX, 320+ajusteY, fondoNivelMundo1.width, fondoNivelMundo1.height),
                                        "onupdate", "MoverNivelSieteRect",
                                        "easeType", "easeOutBack",
                                        "time", 1.0
                                        ));

        iTween.ValueTo(gameObject, iTween.Hash("from", new Rect(-200 + ajusteX, 320+ajusteY, fondoNivelMundo1.width, fondoNivelMundo1.height),
                                        "to", new Rect(360 + ajusteX, 320+ajusteY, fondoNivelMundo1.width, fondoNivelMundo1.height),
                                        "onupdate", "MoverNivelOchoRect",
                                        "easeType", "easeOutBack",
                                        "time", 1.0
                                        ));

        iTween.ValueTo(gameObject, iTween.Hash("from", new Rect(-200 + ajusteX, 320 + ajusteY, fondoNivelMundo1.width, fondoNivelMundo1.height),
                                        "to", new Rect(460+ajusteX, 320+ajusteY, fondoNivelMundo1.width, fondoNivelMundo1.height),
                                        "onupdate", "MoverNivelNueveRect",
                                        "easeType", "easeOutBack",
                                        "time", 1.0
                                        ));

        // Uses MoverBackToWorldMenuRect, so it moves the level screen's back button, separate from
        // the world screen's.
        iTween.ValueTo(gameObject, iTween.Hash("from", new Rect(160 + ajusteX, 800 + ajusteY, backToModeMenuON.width, backToModeMenuON.height),
                                        "to", new Rect(160 + ajusteX, 475 + ajusteY, backToModeMenuON.width, backToModeMenuON.height),
                                        "onupdate", "MoverBackToWorldMenuRect",
                                        "easeType", "easeOutCubic",
                                        "time", 1.5,
                                        "delay", 0.25
                                        ));


		iTween.ValueTo (gameObject, iTween.Hash("from", new Rect (Screen.width / 2 - sponsorLogo.width / 2,800+ajusteY, sponsorLogo.width, sponsorLogo.height),							
    										"to", new Rect (Screen.width / 2 - sponsorLogo.width / 2,410+ajusteY, sponsorLogo.width, sponsorLogo.height),							
    										"onupdate", "MoverSponsorLogoRect",
    										"easeType","easeOutCubic",
    										"time", 1.5,
    										"delay", 0.25
    										));
    }


    /// <summary>
    /// Mirror of EntradaSeleccionarMundo: the title and both world buttons leave to x = -280, and
    /// the back button and sponsor logo drop to y = 740. The argument names the method sent when
    /// the title tween starts: EntradaSeleccionarNivel from a world button, EntradaMenuPrincipal
    /// from the back button.
    /// </summary>
    public void SalidaSeleccionarMundo(string pantallaCargar)
    {
        // The onstart message fires when the tween starts, not when it ends, so the next screen
        // begins moving in while this one leaves.
        iTween.ValueTo(gameObject, iTween.Hash("to", new Rect(-200 + ajusteX, 170+ajusteY, seleccionarMundo.width, seleccionarMundo.height),
                                        "from", new Rect(160 +ajusteX, 170+ajusteY, seleccionarMundo.width, seleccionarMundo.height),
                                        "onupdate", "MoverSeleccionarMundoRect",
                                        "easeType", "easeOutBack",
                                        "time", 1.0,
                                        "onstart", pantallaCargar
                                        ));

        // World buttons are sized from their ON textures.
        iTween.ValueTo(gameObject, iTween.Hash("to", new Rect(-200+ajusteX, 230+ajusteY, mundoUnoON.width, mundoUnoON.height),
                                        "from", new Rect(220+ajusteX, 230+ajusteY, mundoUnoON.width, mundoUnoON.height),
                                        "onupdate", "MoverMundoUnoRect",
                                        "easeType", "easeOutBack",
                                        "time", 1.0
                                        ));

        iTween.ValueTo(gameObject, iTween.Hash("to", new Rect(-200+ajusteX, 230+ajusteY, mundoDosON.width, mundoDosON.height),
                                        "from", new Rect(430+ajusteX, 230+ajusteY, mundoDosON.width, mundoDosON.height),
                                        "onupdate", "MoverMundoDosRect",
                                        "easeType", "easeOutBack",
                                        "time", 1.0
                                        ));

        iTween.ValueTo(gameObject, iTween.Hash("to", new Rect(160+ajusteX, 800+ajusteY, backToModeMenuON.width, backToModeMenuON.height),
                                        "from", new Rect(160+ajusteX, 475+ajusteY, backToModeMenuON.width, backToModeMenuON.height),
                                        "onupdate", "MoverBackToModeMenuRect",
                                        "easeType", "easeOutCubic",
                                        "time", 1.0
                                        ));


		iTween.ValueTo (gameObject, iTween.Hash("to", new Rect (Screen.width / 2 - sponsorLogo.width / 2,800+ajusteY, sponsorLogo.width, sponsorLogo.height),							
    										"from", new Rect (Screen.width / 2 - sponsorLogo.width / 2,410+ajusteY, sponsorLogo.width, sponsorLogo.height),							
    										"onupdate", "MoverSponsorLogoRect",
    										"easeType","easeOutCubic",
    										"time", 1.0
    										));


    }

    /// <summary>
    /// Slides the world screen in: the title to x = 80, y = 110, world one to x = 140 and world two
    /// to x = 350, both at y = 170. Delays of 0.25, 0.45 and 0.35 seconds bring the title first,
    /// then world two, then world one.
    /// </summary>
    public void EntradaSeleccionarMundo()
    {
        iTween.ValueTo(gameObject, iTween.Hash("from", new Rect(-200 + ajusteX, 170+ajusteY, seleccionarMundo.width, seleccionarMundo.height),
                                        "to", new Rect(160 + ajusteX, 170+ajusteY, seleccionarMundo.width, seleccionarMundo.height),
                                        "onupdate", "MoverSeleccionarMundoRect",
                                        "easeType", "easeOutBack",
                                        "time", 1.0,
                                        "delay", 0.25
                                        ));

        // World one starts 0.1 seconds after world two, although it sits to its left.
        iTween.ValueTo(gameObject, iTween.Hash("from", new Rect(-200 + ajusteX, 230+ajusteY, mundoUnoON.width, mundoUnoON.height),
                                        "to", new Rect(220 + ajusteX, 230+ajusteY, mundoUnoON.width, mundoUnoON.height),
                                        "onupdate", "MoverMundoUnoRect",
                                        "easeType", "easeOutBack",
                                        "time", 1.0,
                                        "delay", 0.45
                                        ));

        iTween.ValueTo(gameObject, iTween.Hash("from", new Rect(-200 + ajusteX, 230+ajusteY, mundoDosON.width, mundoDosON.height),
                                        "to", new Rect(430 + ajusteX, 230+ajusteY, mundoDosON.width, mundoDosON.height),
                                        "onupdate", "MoverMundoDosRect",
                                        "easeType", "easeOutBack",
                                        "time", 1.0,
                                        "delay", 0.35
                                        ));

        // Back button rises to y = 415 over 1.5 seconds after the same 0.25-second delay as the
        // title.
        iTween.ValueTo(gameObject, iTween.Hash("from", new Rect(160 + ajusteX, 800 + ajusteY, backToModeMenuON.width, backToModeMenuON.height),
                                        "to", new Rect(160 + ajusteX, 475 + ajusteY, backToModeMenuON.width, backToModeMenuON.height),
                                        "onupdate", "MoverBackToModeMenuRect",
                                        "easeType", "easeOutCubic",
                                        "time", 1.5,
                                        "delay", 0.25
                                        ));


		iTween.ValueTo (gameObject, iTween.Hash("from", new Rect (Screen.width / 2 - sponsorLogo.width / 2,800+ajusteY, sponsorLogo.width, sponsorLogo.height),							
    										"to", new Rect (Screen.width / 2 - sponsorLogo.width / 2,410+ajusteY, sponsorLogo.width, sponsorLogo.height),							
    										"onupdate", "MoverSponsorLogoRect",
    										"easeType","easeOutCubic",
    										"time", 1.5,
    										"delay", 0.25
    										));
				
    }



    /// <summary>
    /// Sends the title screen away: the logo and the play and more-games buttons slide left to x =
    /// -280, the reset and about buttons drop to y = 590, the music and sound toggles rise to y =
    /// -60, and the sponsor logo drops to 740. The left-moving parts take one second, the vertical
    /// ones 1.5.
    /// </summary>
    public void SalidaMenuPrincipal()
    {
        // Title art starts from its resting spot at (50, 40), the same one EntradaMenuPrincipal
        // ends on.
        iTween.ValueTo(gameObject, iTween.Hash("to", new Rect(-200+ajusteX, 100+ajusteY, iBot.width, iBot.height),
                                        "from", new Rect(130+ajusteX, 100+ajusteY, iBot.width, iBot.height),
                                        "onupdate", "MoveriBotRect",
                                        "easeType", "easeOutBack",
                                        "time", 1.0
                                        ));

        iTween.ValueTo(gameObject, iTween.Hash("to", new Rect(-200+ajusteX, 250+ajusteY, jugarON.width, jugarON.height),
                                        "from", new Rect(150 + ajusteX, 250+ajusteY, jugarON.width, jugarON.height),
                                        "onupdate", "MoverJugarRect",
                                        "easeType", "easeOutBack",
                                        "time", 1.0
                                        ));

        iTween.ValueTo(gameObject, iTween.Hash("to", new Rect(-200+ajusteX, 310+ajusteY, masJuegosON.width, masJuegosON.height),
                                        "from", new Rect(150+ajusteX, 310+ajusteY, masJuegosON.width, masJuegosON.height),
                                        "onupdate", "MoverMasJuegosRect",
                                        "easeType", "easeOutBack",
                                        "time", 1.0
                                        ));

		iTween.ValueTo (gameObject, iTween.Hash("to", new Rect (Screen.width / 2 - sponsorLogo.width / 2,800+ajusteY, sponsorLogo.width, sponsorLogo.height),							
    										"from", new Rect (Screen.width / 2 - sponsorLogo.width / 2,410+ajusteY, sponsorLogo.width, sponsorLogo.height),							
    										"onupdate", "MoverSponsorLogoRect",
    										"easeType","easeOutCubic",
    										"time", 1.0
    										));

        // Bottom-row buttons exit downward with their x unchanged, at 70 for reset and 520 for
        // about.
        iTween.ValueTo(gameObject, iTween.Hash("to", new Rect(150+ajusteX, 650+ajusteY, resetearJuegoON.width, resetearJuegoON.height),
                                        "from", new Rect(150 + ajusteX, 475+ajusteY, resetearJuegoON.width, resetearJuegoON.height),
                                        "onupdate", "MoverResetearJuegoRect",
                                        "easeType", "easeOutCubic",
                                        "time", 1.5
                                        ));

        iTween.ValueTo(gameObject, iTween.Hash("to", new Rect(600+ajusteX, 650+ajusteY, acercaDeON.width, acercaDeON.height),
                                        "from", new Rect(600+ajusteX, 475+ajusteY, acercaDeON.width, acercaDeON.height),
                                        "onupdate", "MoveracercaDeRect",
                                        "easeType", "easeOutCubic",
                                        "time", 1.5
                                        ));


        // Toggles exit upward from y = 60 to y = -60, which fully hides them only if their
        // textures are at most 60 pixels tall.
        iTween.ValueTo(gameObject, iTween.Hash("to", new Rect(550+ajusteX, 0+ajusteY, musicON.width, musicON.height),
                                        "from", new Rect(550+ajusteX, 120+ajusteY, musicON.width, musicON.height),
                                        "onupdate", "MoverMusicaRect",
                                        "easeType", "easeOutCubic",
                                        "time", 1.5
                                        ));

        iTween.ValueTo(gameObject, iTween.Hash("to", new Rect(600+ajusteX, 0+ajusteY, soundON.width, soundON.height),
                                        "from", new Rect(600+ajusteX, 120+ajusteY, soundON.width, soundON.height),
                                        "onupdate", "MoverSonidoRect",
                                        "easeType", "easeOutCubic",
                                        "time", 1.5
                                        ));




    }
    /// <summary>
    /// Brings the title screen in: the logo to (50, 40), play to (70, 190) after 0.2 seconds, more
    /// games to (70, 250) after 0.6 seconds, the bottom buttons up to y = 415, the toggles down to
    /// y = 60 and the sponsor logo up to 350. It runs from Start and on each return to the title
    /// screen.
    /// </summary>
    public void EntradaMenuPrincipal()
    {

        // The logo has no delay, so it leads, and play and more games follow it in order.
        iTween.ValueTo(gameObject, iTween.Hash("from", new Rect(-200+ajusteX, 100+ajusteY, iBot.width, iBot.height),
                                        "to", new Rect(130+ajusteX, 100+ajusteY, iBot.width, iBot.height),
                                        "onupdate", "MoveriBotRect",
                                        "easeType", "easeOutBack",
                                        "time", 1.0
                                        ));

        // Play enters 0.2 seconds after the logo; more games follows 0.4 seconds later.
        iTween.ValueTo(gameObject, iTween.Hash("from", new Rect(-200+ajusteX, 250+ajusteY, jugarON.width, jugarON.height),
                                        "to", new Rect(150+ajusteX, 250+ajusteY, jugarON.width, jugarON.height),
                                        "onupdate", "MoverJugarRect",
                                        "easeType", "easeOutBack",
                                        "time", 1.0,
                                        "delay", 0.2
                                        ));

       iTween.ValueTo(gameObject, iTween.Hash("from", new Rect(-200+ajusteX, 310+ajusteY, masJuegosON.width, masJuegosON.height),
                                        "to", new Rect(150+ajusteX, 310+ajusteY, masJuegosON.width, masJuegosON.height),
                                        "onupdate", "MoverMasJuegosRect",
                                        "easeType", "easeOutBack",
                                        "time", 1.0,
                                        "delay", 0.6
                                        ));


		iTween.ValueTo (gameObject, iTween.Hash("from", new Rect (Screen.width / 2 - sponsorLogo.width / 2,800+ajusteY, sponsorLogo.width, sponsorLogo.height),							
    										"to", new Rect (Screen.width / 2 - sponsorLogo.width / 2,410+ajusteY, sponsorLogo.width, sponsorLogo.height),							
    										"onupdate", "MoverSponsorLogoRect",
    										"easeType","easeOutCubic",
    										"time", 1.5
    										));

        // Reset slides up from y = 590 without delay, alongside the logo.
        iTween.ValueTo(gameObject, iTween.Hash("from", new Rect(150+ajusteX, 650+ajusteY, resetearJuegoON.width, resetearJuegoON.height),
                                        "to", new Rect(150+ajusteX, 475+ajusteY, resetearJuegoON.width, resetearJuegoON.height),
                                        "onupdate", "MoverResetearJuegoRect",
                                        "easeType", "easeOutCubic",
                                        "time", 1.5
                                        ));

        iTween.ValueTo(gameObject, iTween.Hash("from", new Rect(600+ajusteX, 650+ajusteY, acercaDeON.width, acercaDeON.height),
                                        "to", new Rect(600+ajusteX, 475+ajusteY, acercaDeON.width, acercaDeON.height),
                                        "onupdate", "MoveracercaDeRect",
                                        "easeType", "easeOutCubic",
                                        "time", 1.5
                                        ));




        // Toggles enter from y = -60 down to y = 60 over 1.5 seconds.
        iTween.ValueTo(gameObject, iTween.Hash("from", new Rect(550+ajusteX, 0+ajusteY, musicON.width, musicON.height),
                                        "to", new Rect(550+ajusteX, 120+ajusteY, musicON.width, musicON.height),
                                        "onupdate", "MoverMusicaRect",
                                        "easeType", "easeOutCubic",
                                        "time", 1.5
                                        ));

        iTween.ValueTo(gameObject, iTween.Hash("from", new Rect(600+ajusteX, 0+ajusteY, soundON.width, soundON.height),
                                        "to", new Rect(600+ajusteX, 120+ajusteY, soundON.width, soundON.height),
                                        "onupdate", "MoverSonidoRect",
                                        "easeType", "easeOutCubic",
                                        "time", 1.5
                                        ));

    }

	/// <summary>
	/// The Mover methods are the onupdate targets: on every tween step iTween sends the
	/// interpolated Rect to the named method, which just stores it for OnGUI. The string in the
	/// tween hash must match the method name exactly; renaming one without the other leaves that
	/// rect no longer updated.
	/// </summary>
	public void MovermiteBexLogoRect(Rect desplazamiento)
	{
		miteBexLogoRect=desplazamiento;
	}
	public void MoverBackToMainMenuRect(Rect desplazamiento)
	{
		backToMainMenuRect=desplazamiento;
	}

	/// <summary>
	/// Fed by both EntradaResetGame and SalidaResetGame; the last tween to run decides where the
	/// prompt rests.
	/// </summary>
	public void MoverWantDeleteRect(Rect desplazamiento)
	{
		wantDeleteRect = desplazamiento;
	}
		public void MoverYesRect(Rect desplazamiento)
	{
		yesRect = desplazamiento;
	}
		public void MoverNoRect(Rect desplazamiento)
	{
		noRect = desplazamiento;
	}
	
		/// <summary>
		/// Rect of the title art, moved only by the title screen tweens.
		/// </summary>
		public void MoveriBotRect(Rect desplazamiento)
	{
		iBotRect = desplazamiento;
	}
	
	public void MoverJugarRect(Rect desplazamiento)
	{
		jugarRect=desplazamiento;
	}
	
	public void MoverMasJuegosRect(Rect desplazamiento)
	{
		masJuegosRect=desplazamiento;
	}

	/// <summary>
	/// Written by tweens of the title, reset, world and level screens; whichever of them last moved
	/// the logo decides where it rests.
	/// </summary>
	public void MoverSponsorLogoRect(Rect desplazamiento)
	{
		sponsorLogoRect=desplazamiento;
	}
	
	public void MoverResetearJuegoRect(Rect desplazamiento)
	{
		resetearJuegoRect=desplazamiento;
	}
	
	public void MoveracercaDeRect(Rect desplazamiento)
	{
		acercaDeRect=desplazamiento;
	}
	
	public void MoverMusicaRect(Rect desplazamiento)
	{
		musicRect=desplazamiento;
	}
	
	public void MoverSonidoRect(Rect desplazamiento)
	{
		soundRect=desplazamiento;
	}

		/// <summary>
		/// Rect of the world select title.
		/// </summary>
		public void MoverSeleccionarMundoRect(Rect desplazamiento)
	{
		seleccionarMundoRect=desplazamiento;
	}

		public void MoverMundoUnoRect(Rect desplazamiento)
	{
		mundoUnoRect=desplazamiento;
	}

	public void MoverMundoDosRect(Rect desplazamiento)
	{
		mundoDosRect=desplazamiento;
	}


	public void MoverBackToModeMenuRect(Rect desplazamiento)
	{
		backToModeMenuRect=desplazamiento;
	}

	public void MoverSeleccionarNivelRect(Rect desplazamiento)
	{
		seleccionarNivelRect=desplazamiento;
	}

	public void MoverBackToWorldMenuRect(Rect desplazamiento)
	{
		backToWorldMenuRect=desplazamiento;
	}

	/// <summary>
	/// The nine slot callbacks each feed one grid rect that OnGUI passes to MostrarBotonNivel.
	/// </summary>
	public void MoverNivelUnoRect(Rect desplazamiento)
	{
		nivelUnoRect=desplazamiento;
	}
	public void MoverNivelDosRect(Rect desplazamiento)
	{
		nivelDosRect=desplazamiento;
	}
	public void MoverNivelTresRect(Rect desplazamiento)
	{
		nivelTresRect=desplazamiento;
	}
	public void MoverNivelCuatroRect(Rect desplazamiento)
	{
		nivelCuatroRect=desplazamiento;
	}
	public void MoverNivelCincoRect(Rect desplazamiento)
	{
		nivelCincoRect=desplazamiento;
	}
	public void MoverNivelSeisRect(Rect desplazamiento)
	{
		nivelSeisRect=desplazamiento;
	}
	public void MoverNivelSieteRect(Rect desplazamiento)
	{
		nivelSieteRect=desplazamiento;
	}
	public void MoverNivelOchoRect(Rect desplazamiento)
	{
		nivelOchoRect=desplazamiento;
	}
	public void MoverNivelNueveRect(Rect desplazamiento)
	{
		nivelNueveRect=desplazamiento;
	}
	

    /// <summary>
    /// Update does nothing; per-frame work happens in OnGUI and in iTween's own updates.
    /// </summary>
    void Update()
    {
    }
}
