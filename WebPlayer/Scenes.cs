// The build list of the web player: every scene the game's code loads, built in code with the objects
// its scripts look up and the fields a scene would set. Every texture, sound, skin, style, material and
// effect prefab a script field expects is a blank placeholder named after its field.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace WebPlayer
{
    /// <summary>
    /// Builds every scene in code. Register gives these indices: 0 SplashScreen, 1 LoadingLevel, 2
    /// MenuPrincipal, then 3 to 20 for Nivel01 to Nivel18, each built by the same Level method with
    /// its own number.
    /// </summary>
    public static class Scenes
    {
        public const int LastLevel = 18;

        public static void Register()
        {
            // Clearing first means a second Register replaces the list rather than doubling it, so
            // the indices stay the same.
            Host.Scenes.Clear();
            Host.Scenes.Add(new KeyValuePair<string, Action>("SplashScreen", SplashScreen));
            Host.Scenes.Add(new KeyValuePair<string, Action>("LoadingLevel", LoadingLevel));
            Host.Scenes.Add(new KeyValuePair<string, Action>("MenuPrincipal", MenuPrincipal));
            for (int number = 1; number <= LastLevel; number++)
            {
                // The loop variable is copied into a new local so that each lambda captures its
                // own number; the one for-variable is shared by every iteration and would end at
                // 19.
                int level = number;
                Host.Scenes.Add(new KeyValuePair<string, Action>(LevelName(level), () => Level(level)));
            }
        }

        public static string LevelName(int number)
        {
            // The "00" format pads to two digits: 5 gives "Nivel05" and 18 gives "Nivel18".
            return "Nivel" + number.ToString("00");
        }

        /// <summary>The site lock with no authorized entry, the two logos and the sponsor lights.</summary>
        private static void SplashScreen()
        {
            GameObject hackedBoard = Place("hackedBoard", 0, 0, 8, 6);
            // The board exists from the start, with its renderer turned off.
            Visible(hackedBoard).enabled = false;
            GameObject sponsorLogo = Place("sponsorLogo", 0, 0, 4, 2);
            // The sponsor logo starts fully transparent, with alpha 0.
            Visible(sponsorLogo).material.color = new Color(1, 1, 1, 0);
            GameObject evvaRioLogo = Place("evvaRioLogo", 0, 0, 4, 2);
            Visible(evvaRioLogo);

            GameObject splash = Place("SplashScreen", 0, 0);
            SecuredWebApp siteLock = splash.AddComponent<SecuredWebApp>();
            // The array is empty, so the site lock has no authorized context at all.
            siteLock.authorizedContexts = new AuthorizedContext[0];
            siteLock.hackedBoard = hackedBoard;
            SplashScreen sequence = Script<SplashScreen>(splash, "");
            // Disabled, so Host gives it no Start or Update until something enables it; Host's
            // Awake checks only that the object is active, not that the script is enabled.
            sequence.enabled = false;
            sequence.sponsorLogo = sponsorLogo;
            sequence.evvaRioLogo = evvaRioLogo;

            LuzAmarillaSponsorLogo lights = Place("LucesSponsor", 0, 0).AddComponent<LuzAmarillaSponsorLogo>();
            lights.luzDerecha = Place("luzDerecha", 3, 1).AddComponent<Light>();
            lights.luzIzquierda = Place("luzIzquierda", -3, 1).AddComponent<Light>();
        }

        private static void LoadingLevel()
        {
            // With these groups fondoLoadingBar is 420x40, brilloLoadingBar and loadingBar are
            // 400x20, and so on. A texture field named in no group gets 64x64, since no group here
            // has a size alone.
            Script<LevelToLoad>(Place("LevelToLoad", 0, 0),
                "420x40 fondoLoadingBar; 400x20 brilloLoadingBar loadingBar; 10x20 izquierdaLoadingBar derechaLoadingBar;"
                + " 40x40 robotLoadingBar; 150x60 sponsorLogoSmall");
        }

        private static void MenuPrincipal()
        {
            GameObject menu = Place("MenuPrincipal", 0, 0);
            // The menu's music plays from the scene's load, looping; MenuPrincipal mutes it by its volume.
            AudioSource musica = menu.AddComponent<AudioSource>();
            musica.clip = new AudioClip("musicaMenu", 60f);
            musica.loop = true;
            musica.Play();
            // The last group, "80x80" with no names, sizes every texture field that no other group
            // names.
            Script<MenuPrincipal>(menu,
                "300x120 iBot; 200x50 jugar jugarON masJuegos masJuegosON acercaDe acercaDeON resetearJuego resetearJuegoON;"
                + " 200x80 sponsorLogo; 40x40 soundOFF musicOFF soundON musicON; 300x80 wantDelete; 120x40 yes no yesOn NoOn;"
                + " 300x50 seleccionarMundo seleccionarNivel; 180x120 mundoUnoON mundoDosON mundoTresON mundoUnoOFF mundoDosOFF"
                + " mundoTresOFF mundoDosLock mundoTresLock; 120x50 backToModeMenuON backToModeMenuOFF backToWorldMenuOn"
                + " backToWorldMenuOff; 80x20 ceroEstrellas unaEstrellas dosEstrellas tresEstrellas; 300x300 miteBexLogo; 80x80");
        }

        /// <summary>
        /// One layout for every level, laid out along the floor so that walking right meets, in turn:
        /// a star, the checkpoint, the blade, a star, the green, red and grey zones, the jump trigger,
        /// the crusher, the moving platforms by the wall, the turret, the bad robot, a star and the end.
        /// </summary>
        private static void Level(int number)
        {
            // The level's root takes the name Nivel01 to Nivel18 and the tag Nivel, and its Nivel
            // script gets the same name.
            GameObject nivelObject = Place(LevelName(number), 0, 0, 1, 1, "Nivel");
            nivelObject.AddComponent<Nivel>().nombreNivel = LevelName(number);
            nivelObject.AddComponent<MaquinaEstados>();

            // The settings run before the placeholder pass, which fills only fields that are still
            // null, so these values stay; a number field boxes to a non-null value and is skipped
            // anyway. Unnamed texture fields get 64x64.
            Script<HUD>(Place("HUD", 0, 0, 1, 1, "HUD"),
                "800x600 fondoHUD; 60x60 pausar pausarON restart restartON points points0 points1 points2 points3;"
                + " 200x80 sponsorLogo; 200x50 continuar continuarON menuPrincipal menuPrincipalON moreGames moreGamesON;"
                + " 150x60 iBot150; 40x40 soundOFF musicOFF soundON musicON; 400x200 consejo", hud =>
                {
                    hud.recorrido = 420;
                    hud.mostrarConsejo = true;
                    hud.escalaConsejo = 2;
                    hud.delayMostrarConsejo = 1;
                    hud.delayBorrarConsejo = 4;
                });

            SoundRestrictCamera music = Place("SoundRestrictCamera", 0, 0, 1, 1, "RestrictCamera").AddComponent<SoundRestrictCamera>();
            music.audioClips = new[]
            {
                new AudioClip("intro", 6f), new AudioClip("NoonMuzik", 90f), new AudioClip("Fat Pixel Monstaz", 90f),
                new AudioClip("Pixeloopapa", 90f), new AudioClip("Vector panic", 90f)
            };

            // The floor is centred at x 35 and is 100 wide, so it spans x -15 to 85; with height 1
            // at y -0.5 its top is at y 0, so objects placed at y 0.5 with height 1 stand on it.
            Solid(Place("Suelo", 35, -0.5f, 100, 1, "ColisionesEscenarios"));
            GameObject player = Player();
            FollowCamera(player);

            // Stars 1, 2 and 3 sit at x 3, 9 and 70, and each id matches the number in its name,
            // Estrella1 to Estrella3.
            Star(1, 3);
            Star(2, 9);
            Star(3, 70);
            Script<CheckPoint>(Sensor(Place("CheckPoint", 6, 0.5f, 0.5f, 1)), "");

            // The blade's trigger is a child at its centre, narrowed to 0.4 of its width.
            GameObject blade = Place("Cuchillas", 12, 0.5f, 1, 1, "Cuchillas");
            Visible(blade);
            Script<Cuchilla>(Sensor(Place("Cuchilla", 0, 0, 0.4f, 1, null, blade.transform)), "");

            // The script goes on the sensor child that Zone returns, while the light belongs to
            // the zone's parent object and is found afterwards by name. ZoneLight must run after
            // Zone, since it reaches the zone through Host.Find.
            Script<JugadorSobreVerde>(Zone("ZonaVerde", 16), "").pointLight = ZoneLight("ZonaVerde");
            Script<JugadorSobreRojo>(Zone("ZonaRoja", 20), "").pointLight = ZoneLight("ZonaRoja");
            Zone("ZonaGris", 24).AddComponent<JugadorSobreGris>();
            Sensor(Place("CambiarAlturaSalto", 27, 0.5f)).AddComponent<CambiarAlturaSalto>().nuevaAlturaSalto = 3;

            Crusher();
            Platforms();
            Square();

            GameObject turret = Place("Torreta", 55, 0.5f, 0.5f, 0.5f);
            Visible(turret);
            DispararBalas firing = turret.AddComponent<DispararBalas>();
            firing.tiempoEntreBala = 0.3f;
            firing.tiempoEnfriamiento = 2;
            firing.balasPorCartucho = 3;
            firing.velocidadBala = 6;
            firing.distanciaMaxima = 5;
            // The bullet is a prefab, outside the scene, and serves only as the model for
            // Instantiate: a 0.2 sphere trigger with a renderer and the same JugadorSobreGris
            // script as the grey zone.
            firing.balasMolde = Host.NewPrefab("balasMolde");
            firing.balasMolde.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
            Visible(firing.balasMolde);
            firing.balasMolde.AddComponent<SphereCollider>().isTrigger = true;
            firing.balasMolde.AddComponent<JugadorSobreGris>();

            // The bad robot is a box trigger at x 62. Its path runs right from (62, 0.5) to (66,
            // 0.5), then up to (66, 2.5).
            GameObject badRobot = Sensor(Place("RobotMalo", 62, 0.5f, 0.8f, 0.8f));
            badRobot.AddComponent<TestRobotMalo>().porcentajePorSegundo = 0.1f;
            badRobot.AddComponent<TestSalir>();
            iTweenPath path = Place("CaminoRobotMalo", 62, 0.5f).AddComponent<iTweenPath>();
            // The path name is the same whatever the level number.
            path.pathName = "Nivel01";
            path.nodes.AddRange(new[] { new Vector3(62, 0.5f, 0), new Vector3(66, 0.5f, 0), new Vector3(66, 2.5f, 0) });

            // The clock sits at y 8 with four digit objects as children at local x -1.5, -0.5, 0.5
            // and 1.5, minutes before seconds, and it starts from 2 minutes 30 seconds.
            GameObject clock = Place("Temporizador", 0, 8);
            Temporizador countdown = clock.AddComponent<Temporizador>();
            countdown.minutos = 2;
            countdown.segundos = 30;
            countdown.aMinutos = Visible(Place("aMinutos", -1.5f, 0, 1, 1, null, clock.transform)).gameObject;
            countdown.bMinutos = Visible(Place("bMinutos", -0.5f, 0, 1, 1, null, clock.transform)).gameObject;
            countdown.aSegundos = Visible(Place("aSegundos", 0.5f, 0, 1, 1, null, clock.transform)).gameObject;
            countdown.bSegundos = Visible(Place("bSegundos", 1.5f, 0, 1, 1, null, clock.transform)).gameObject;

            GameObject scenery = Place("Decorado", 5, 3);
            Visible(scenery);
            scenery.AddComponent<ReposicionarEjeZ>().EjeZRunTime = 1;

            // The end is a trigger at x 75, short of the floor's right end at 85. It names the
            // next number's level, so level 3 names "Nivel04", and the lone "60x60" group sizes
            // every texture field that no group names.
            Script<CargarSiguienteNivel>(Sensor(Place("FinNivel", 75, 1, 1, 2, "SiguienteNivel")),
                "400x400 fondoLC; 200x80 sponsorLogo; 300x60 levelCleared; 150x40 moreGames moreGamesOn; 120x30 unlock20points; 60x60",
                end => end.nombreSiguienteNivel = LevelName(number + 1));
        }

        /// <summary>The robot, its head and body triggers, and the camera's targets, all with renderers.</summary>
        private static GameObject Player()
        {
            GameObject player = Place("Jugador", 0, 0.5f, 1, 1, "Player");
            player.AddComponent<CharacterController>();
            Visible(player);
            Jugador jugador = Script<Jugador>(player, "");
            jugador.vidaOriginal = 100;
            jugador.resistenciaDanio = 20;
            MovimientoJugador walking = player.AddComponent<MovimientoJugador>();
            walking.velocidadInicialJugador = 2;
            walking.velocidadMaximaJugador = 6;
            walking.tiempoAcelerar = 2;
            walking.velocidadJugadorAire = 3;
            walking.gravedad = 20;
            // The motor's own jumping is turned off.
            player.AddComponent<CharacterMotor>().jumping.enabled = false;

            GameObject robot = Place("RobotAnimado", 0, 0, 1, 1, "RobotAnimado", player.transform);
            robot.AddComponent<SkinnedMeshRenderer>();
            robot.AddComponent<Animation>();
            // The settings give the three animation fields sprites before the placeholder pass;
            // otherwise these GameObject fields, whose names end in GO, would become one-second
            // particle effects.
            Script<JugadorAplastado>(Sensor(Place("Cabeza", 0, 0.45f, 0.6f, 0.1f, null, player.transform)), "", head =>
            {
                head.laserAnimationGO = Sprite("laserAnimationGO");
                head.eyesAnimationGO = Sprite("eyesAnimationGO");
                head.lightBodyAnimationGO = Sprite("lightBodyAnimationGO");
            });
            Script<MuerteCuchillas>(Sensor(Place("Cuerpo", 0, 0, 0.8f, 0.8f, null, player.transform)), "");
            // Sensor gave both triggers a renderer, which is turned off here so that only the
            // player and its robot show. The local Find searches direct children only, which is
            // where Place put them.
            foreach (GameObject part in new[] { Find(player, "Cabeza"), Find(player, "Cuerpo") })
            {
                part.renderer.enabled = false;
            }
            return player;
        }

        private static void FollowCamera(GameObject player)
        {
            // Place sets the camera's local position with z 0; the next line moves it to z -10.
            GameObject view = Place("Main Camera", 0, 2, 1, 1, "MainCamera");
            view.transform.position = new Vector3(0, 2, -10);
            view.AddComponent<Camera>();
            CameraSmoothFollow2D follow = view.AddComponent<CameraSmoothFollow2D>();
            follow.player = player;
            // The camera's targets are hidden markers parented to the player, so they move with
            // it; PosicionCamara1 sits 3 ahead of it and 1.5 above.
            follow.cameraTarget = Marker("ObjetivoCamara", 0, 1, player);
            follow.cameraTargetList.Add(Marker("PosicionCamara0", 0, 1, player));
            follow.cameraTargetList.Add(Marker("PosicionCamara1", 3, 1.5f, player));
            follow.cameraFollowX = true;
            follow.cameraFollowY = true;
            follow.cameraZoomMin = 5;
            follow.cameraZoomMax = 7;
            follow.cameraZoomTime = 1;
            follow.smoothTime = 0.1f;
            follow.porcentajeActivadoresInternos = 0.2f;
            // The right border at x 85 is where the floor ends (35 + 100 / 2); the left border at
            // -12 lies 3 inside the floor's left end at -15.
            follow.derecha = Place("BordeDerecha", 85, 2).transform;
            follow.izquierda = Place("BordeIzquierda", -12, 2).transform;
            follow.arriba = Place("BordeArriba", 0, 14).transform;
            follow.abajo = Place("BordeAbajo", 0, -4).transform;
            view.AddComponent<ResizeCameraAspectRatio>();
            view.AddComponent<ReposicionLucesCamaraAccion>();
        }

        /// <summary>The crusher between its two points, its column's base, and the trigger below its head.</summary>
        private static void Crusher()
        {
            // The crusher's two points are (31, 6), where it is placed, and (31, 0.5), where a
            // 1-high object stands on the floor. Its base and its trigger are children 1 above and
            // 1 below its centre.
            GameObject crusher = Solid(Place("Aplastador", 31, 6, 1.5f, 1, "Aplastadores"));
            Aplastadores moving = Script<Aplastadores>(crusher, "");
            moving.tiempoAnimacion = 1.5f;
            moving.tiempoEspera = 1;
            moving.puntoInicial = Place("PuntoInicialAplastador", 31, 6);
            moving.puntoFinal = Place("PuntoFinalAplastador", 31, 0.5f);
            moving.baseAplastador = Place("BaseAplastador", 0, 1, 0.5f, 1, null, crusher.transform);
            Visible(moving.baseAplastador);
            Script<TriggerAplastador>(Sensor(Place("TriggerAplastador", 0, -1, 1, 1, null, crusher.transform)), "");
        }

        /// <summary>A horizontal platform that pushes toward the wall, and a vertical one with hanging base segments.</summary>
        private static void Platforms()
        {
            MovimientoPlataforma horizontal = Solid(Place("PlataformaHorizontal", 36, 0.5f, 1, 0.5f, "PlataformasMoviles"))
                .AddComponent<MovimientoPlataforma>();
            horizontal.tiempoEspera = 0.5f;
            horizontal.tiempoAnimacion = 1.5f;
            horizontal.tipoAnimacion = MovimientoPlataforma.EaseType.easeInOutSine;
            // The horizontal platform is 1 wide and arrives at x 38.8, where its right edge at
            // 39.3 stays 0.2 short of the wall's left face at 39.5, since the wall is 1 wide at x
            // 40.
            horizontal.puntoLlegada = Place("LlegadaHorizontal", 38.8f, 0.5f);
            Solid(Place("Pared", 40, 1.5f, 1, 3, "ColisionesEscenarios"));

            GameObject vertical = Solid(Place("PlataformaVertical", 44, 4, 2, 0.5f, "PlataformasMoviles"));
            MovimientoPlataforma lift = vertical.AddComponent<MovimientoPlataforma>();
            lift.esVertical = true;
            lift.tiempoEspera = 1;
            lift.tiempoAnimacion = 2;
            lift.tipoAnimacion = MovimientoPlataforma.EaseType.easeInOutQuad;
            // The lift starts at y 4 and arrives at y 1.2; its base segment is a child at local y
            // 1.5.
            lift.puntoLlegada = Place("LlegadaVertical", 44, 1.2f);
            BasePlataformaVertical hanging = vertical.AddComponent<BasePlataformaVertical>();
            hanging.basePlataforma = Place("BasePlataforma", 0, 1.5f, 0.25f, 1, null, vertical.transform);
            Visible(hanging.basePlataforma);
        }

        /// <summary>Four crushers going round a square above the floor.</summary>
        private static void Square()
        {
            MovimientoCuadradoAplastadores square = Place("CuadradoAplastadores", 50, 5).AddComponent<MovimientoCuadradoAplastadores>();
            square.tiempoAnimacionLado = 1;
            square.tiempoEsperaLado = 0.5f;
            square.derechaAIzquierda = true;
            square.tipoAnimacion = MovimientoCuadradoAplastadores.EaseType.linear;
            // The corners, in order, are (49, 4), (51, 4), (51, 6) and (49, 6): a 2 by 2 square
            // around the parent at (50, 5), each corner a small solid.
            square.puntoUno = Solid(Place("PuntoUno", 49, 4, 0.5f, 0.5f, "Aplastadores"));
            square.puntoDos = Solid(Place("PuntoDos", 51, 4, 0.5f, 0.5f, "Aplastadores"));
            square.puntoTres = Solid(Place("PuntoTres", 51, 6, 0.5f, 0.5f, "Aplastadores"));
            square.puntoCuatro = Solid(Place("PuntoCuatro", 49, 6, 0.5f, 0.5f, "Aplastadores"));
        }

        private static void Star(int id, float x)
        {
            // Sensor is told to add no box, so the star's only trigger is the sphere below, with
            // radius 5 at scale 0.1.
            GameObject star = Sensor(Place("Estrella" + id, x, 0.5f, 0.1f, 0.1f, "Estrella"), false);
            SphereCollider pickup = star.AddComponent<SphereCollider>();
            pickup.isTrigger = true;
            pickup.radius = 5;
            Script<Estrella>(star, "").idEstrella = id;
        }

        /// <summary>A zone's object with the trigger on its child and the zone's light beside it.</summary>
        private static GameObject Zone(string name, float x)
        {
            // The zone is 2 wide at floor height. Its light is a child 1 above its centre and its
            // sensor a child on its centre, and the sensor is what Zone returns.
            GameObject zone = Place(name, x, 0.5f, 2, 1);
            Visible(zone);
            Place("Luz" + name, 0, 1, 1, 1, null, zone.transform).AddComponent<Light>();
            return Sensor(Place("Sensor" + name, 0, 0, 1, 1, null, zone.transform));
        }

        private static Light ZoneLight(string zone)
        {
            // Only direct children of the zone are searched, for the "Luz" name that Zone gave the
            // light.
            return Find(Host.Find(zone), "Luz" + zone).GetComponent<Light>();
        }

        private static GameObject Place(string name, float x, float y, float width = 1, float height = 1, string tag = null, Transform parent = null)
        {
            GameObject placed = new GameObject(name);
            if (tag != null)
            {
                placed.tag = tag;
            }
            // The parent is set before the local position, so x and y are measured from the
            // parent; with no parent they are world coordinates.
            placed.transform.parent = parent;
            placed.transform.localPosition = new Vector3(x, y, 0);
            // Width and height become the scale, and depth is the width capped at 1: width 100
            // gives depth 1, and width 0.5 gives depth 0.5.
            placed.transform.localScale = new Vector3(width, height, Math.Min(width, 1));
            return placed;
        }

        private static GameObject Find(GameObject parent, string child)
        {
            // Returns the first direct child with that name, or null; grandchildren are not
            // searched.
            for (int i = 0; i < parent.transform.childCount; i++)
            {
                if (parent.transform.GetChild(i).name == child)
                {
                    return parent.transform.GetChild(i).gameObject;
                }
            }
            return null;
        }

        private static Renderer Visible(GameObject target)
        {
            Renderer shown = target.AddComponent<Renderer>();
            shown.material.name = target.name;
            return shown;
        }

        private static GameObject Solid(GameObject target)
        {
            Visible(target);
            // A solid is visible and has a box collider that is not a trigger.
            target.AddComponent<BoxCollider>();
            return target;
        }

        /// <summary>A visible trigger, a box unless said otherwise, with its own sound.</summary>
        private static GameObject Sensor(GameObject target, bool box = true)
        {
            Visible(target);
            if (box)
            {
                target.AddComponent<BoxCollider>().isTrigger = true;
            }
            // Each sensor gets its own one-second clip, named "sonido" plus the object's name.
            target.AddComponent<AudioSource>().clip = new AudioClip("sonido" + target.name, 1f);
            return target;
        }

        private static GameObject Marker(string name, float x, float y, GameObject parent)
        {
            GameObject marker = Place(name, x, y, 0.1f, 0.1f, null, parent.transform);
            // A marker keeps its renderer but turns it off, so it serves only as a position.
            Visible(marker).enabled = false;
            return marker;
        }

        private static GameObject Effect(string name, float duration)
        {
            GameObject effect = Host.NewPrefab(name);
            effect.AddComponent<ParticleSystem>().duration = duration;
            return effect;
        }

        private static GameObject Sprite(string name)
        {
            GameObject sprite = Host.NewPrefab(name);
            Visible(sprite);
            sprite.AddComponent<Uni2DSprite>();
            return sprite;
        }

        /// <summary>
        /// Adds the script, applies the settings, then gives every asset field still empty a
        /// placeholder named after it: textures
        /// take the size of the first group ("WxH name name ...; ...") that names them, else the size
        /// of a group that names none; effect prefabs last one second.
        /// </summary>
        private static T Script<T>(GameObject target, string sizes, Action<T> settings = null) where T : MonoBehaviour
        {
            T script = target.AddComponent<T>();
            if (settings != null)
            {
                settings(script);
            }
            foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                // A field that already holds a value, whether from the settings or from the
                // script's own initialiser, is kept.
                if (field.GetValue(script) != null)
                {
                    continue;
                }
                Type type = field.FieldType;
                // A field of any type not listed gets null, so a GameObject field whose name does
                // not end in GO stays empty.
                object placeholder =
                    type == typeof(Texture2D) ? Texture(field.Name, sizes)
                    : type == typeof(AudioClip) ? new AudioClip(field.Name, 1f)
                    : type == typeof(GUISkin) ? new GUISkin { name = field.Name }
                    : type == typeof(GUIStyle) ? new GUIStyle { name = field.Name }
                    : type == typeof(Material) ? new Material { name = field.Name }
                    : type == typeof(ParticleEmitter) ? Host.NewPrefab(field.Name).AddComponent<ParticleEmitter>()
                    : type == typeof(GameObject) && field.Name.EndsWith("GO") ? Effect(field.Name, 1f)
                    : null;
                field.SetValue(script, placeholder);
            }
            return script;
        }

        private static Texture2D Texture(string name, string sizes)
        {
            // Empty sizes, as most scripts pass, give no group with words, so every texture is
            // 64x64.
            string fallback = "64x64";
            foreach (string group in sizes.Split(';'))
            {
                string[] words = group.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 1)
                {
                    // A group with a size alone sets the fallback; when several do, the last one
                    // wins unless a match returns first.
                    fallback = words[0];
                }
                // The search starts at index 1 so that the size word never matches a name, and any
                // match is therefore above 0. In "200x50 jugar jugarON", jugarON gets 200x50.
                if (Array.IndexOf(words, name, 1) > 0)
                {
                    return Sized(name, words[0]);
                }
            }
            return Sized(name, fallback);
        }

        private static Texture2D Sized(string name, string size)
        {
            // "420x40" splits into a width of 420 and a height of 40.
            string[] sides = size.Split('x');
            return new Texture2D(int.Parse(sides[0]), int.Parse(sides[1])) { name = name };
        }
    }
}
