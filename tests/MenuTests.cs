/*
 * Drives the loading scene and the main menu through clicks and timed steps, and checks save keys,
 * logged level loads and what is drawn. The menu moves between screens with slides of about 1.5 s,
 * so StartMenu and OpenLevelSelect wait those out before clicking. OnScreen is how a screen that
 * has slid away counts as gone. Level build indexes follow the level number plus 2: Nivel01 is 3,
 * Nivel02 is 4 and Nivel10 is 12.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests
{
    /// <summary>The main menu once its entry slide is over.</summary>
    static void StartMenu()
    {
        Juego.Start("MenuPrincipal");
        Juego.Seconds(1.5f);
    }

    static bool OnScreen(string content)
    {
        // An item matches by its text or its background name. It counts only if
        // WebPlayer.Program.OnScreen places it inside the view, so an item drawn off to one side
        // fails.
        return Host.Drawn.Exists(c => (c.content == content || c.background == content) && WebPlayer.Program.OnScreen(c));
    }

    [Fact]
    public void LoadingSceneStoresLevelTwoDrawsTheBarAndLoadsTheLevelWhenStreamed()
    {
        Juego.Start("LoadingLevel");
        // Stream progress grows by half per unscaled second and caps at 1 at 2 s. At 1.2 s it is
        // 0.6, shown as 60%.
        Host.StreamProgress = level => (float)Math.Min(1.0, Host.UnscaledTime / 2.0);

        Juego.Seconds(1.2f);
        Assert.Equal(2, PlayerPrefs.GetInt("LevelToLoad"));
        Assert.True(Juego.Shows("LOADING ...60%"));
        Assert.True(Juego.Shows("robotLoadingBar") && Juego.Shows("loadingBar"));
        Juego.Click("sponsorLogoSmall");
        Assert.Contains(Host.Log, line => line.StartsWith("page: window.open('http://www.sponsor.example'"));
        // The menu loads only once the stream reaches 1, which falls between 1.2 and 2.2 s.
        Assert.DoesNotContain("level loaded: 2 MenuPrincipal", Host.Log);

        Juego.Seconds(1f);
        Assert.Contains("level loaded: 2 MenuPrincipal", Host.Log);
    }

    [Fact]
    public void PlaySeedsOnlyTheMissingSaveKeysAndSlidesToWorldSelect()
    {
        StartMenu();
        // Setting this key before Play shows that seeding leaves an existing value alone.
        PlayerPrefs.SetInt("EstrellasNivel02", 2);

        Juego.Click("jugar");

        Assert.Equal(1, PlayerPrefs.GetInt("MusicOn"));
        Assert.Equal(1, PlayerPrefs.GetInt("SoundOn"));
        Assert.Equal(0, PlayerPrefs.GetInt("EstrellasNivel01"));
        Assert.Equal(2, PlayerPrefs.GetInt("EstrellasNivel02"));
        // Level keys are formatted with two digits, for example EstrellasNivel07. Levels 3 to 25
        // are seeded -1, while level 1 is seeded 0.
        for (int level = 3; level <= 25; level++)
        {
            Assert.Equal(-1, PlayerPrefs.GetInt("EstrellasNivel" + level.ToString("00")));
        }
        foreach (string key in new[] { "EstrellasMundo1", "EstrellasMundo2", "EstrellasMundo3", "EstrellasTotales", "Mundo2Activado", "Mundo3Activado" })
        {
            Assert.True(PlayerPrefs.HasKey(key) && PlayerPrefs.GetInt(key) == 0, key);
        }
        Assert.Equal(1, PlayerPrefs.GetInt("MundoActual"));
        Assert.Equal(1, PlayerPrefs.GetInt("Mundo1Activado"));
        Juego.Seconds(1.5f);
        Assert.True(OnScreen("mundoUnoOFF"));
        Assert.False(OnScreen("jugar"));
    }

    [Fact]
    public void MusicAndSoundTogglesWriteTheirKeysEachPass()
    {
        StartMenu();

        Juego.Click("musicaStyle");
        Juego.Click("sonidoStyle");
        Assert.Equal(0f, Juego.Get<AudioSource>("MenuPrincipal").volume);
        // After both toggles are off, DeleteAll and a single step bring both keys back as 0. So
        // the menu writes them on every pass, not only on a click.
        PlayerPrefs.DeleteAll();
        Host.Step();

        Assert.Equal(0, PlayerPrefs.GetInt("MusicOn"));
        Assert.True(PlayerPrefs.HasKey("SoundOn") && PlayerPrefs.GetInt("SoundOn") == 0);
        Juego.Click("musicaStyle");
        // Turning music back on restores a volume of 0.5.
        Assert.Equal(0.5f, Juego.Get<AudioSource>("MenuPrincipal").volume);
    }

    [Fact]
    public void ResetGameYesDeletesTheSaveNoKeepsIt()
    {
        StartMenu();
        PlayerPrefs.SetInt("EstrellasNivel01", 3);

        Juego.Click("resetearJuego");
        // The 2.5 s wait lets the yes/no prompt slide in before the click.
        Juego.Seconds(2.5f);
        Juego.Click("no");
        Juego.Seconds(1.5f);
        Assert.Equal(3, PlayerPrefs.GetInt("EstrellasNivel01"));
        Assert.True(OnScreen("jugar"));

        Juego.Click("resetearJuego");
        Juego.Seconds(2.5f);
        Juego.Click("yes");
        Juego.Seconds(1.5f);
        // Choosing yes removes the key altogether rather than zeroing it.
        Assert.False(PlayerPrefs.HasKey("EstrellasNivel01"));
        Assert.True(OnScreen("jugar"));
    }

    [Fact]
    public void AboutScreenGoesBackAndSponsorButtonsOpenTheSponsorPage()
    {
        StartMenu();

        Juego.Click("masJuegos");
        Juego.Click("sponsorLogo");
        // Two page opens are logged, one from masJuegos and one from sponsorLogo.
        Assert.Equal(2, Host.Log.FindAll(line => line.StartsWith("page: window.open('http://www.sponsor.example'")).Count);
        Juego.Click("acercaDe");
        Juego.Seconds(1.6f);
        Assert.True(OnScreen("miteBexLogo"));
        Assert.False(OnScreen("jugar"));
        Juego.Click("backToWorldMenuOff");
        Juego.Seconds(1.6f);
        Assert.True(OnScreen("jugar"));
        Assert.False(OnScreen("miteBexLogo"));
    }

    [Fact]
    public void WorldSelectOpensWorldOneKeepsWorldTwoLockedBelowTwentyStarsAndGoesBack()
    {
        StartMenu();
        Juego.Click("jugar");
        Juego.Seconds(1.5f);

        // 0/27 is world 1's star total out of 27, which is nine levels times three stars.
        Assert.True(Juego.Shows("0/27"));
        // Below 20 stars, clicking the locked world 2 leaves MundoActual at 1 and the lock drawn.
        Juego.Click("mundoDosLock");
        Juego.Seconds(1.5f);
        Assert.Equal(1, PlayerPrefs.GetInt("MundoActual"));
        Assert.True(OnScreen("mundoDosLock"));
        Juego.Click("backToModeMenuOFF");
        Juego.Seconds(1.5f);
        Assert.True(OnScreen("jugar"));
        Juego.Click("jugar");
        Juego.Seconds(1.5f);
        Juego.Click("mundoUnoOFF");
        Juego.Seconds(1.5f);
        Assert.True(OnScreen("seleccionarNivel") && OnScreen("nivelPrimero"));
        Assert.False(OnScreen("mundoUnoOFF"));
    }

    [Fact]
    public void WorldTwoOpensAtTwentyStarsAndShowsItsLevelsTenToEighteen()
    {
        Juego.Start("MenuPrincipal");
        // Both world totals are drawn: 20 for world 1 and 4 for world 2.
        PlayerPrefs.SetInt("EstrellasMundo1", 20);
        PlayerPrefs.SetInt("Mundo2Activado", 1);
        PlayerPrefs.SetInt("EstrellasMundo2", 4);
        PlayerPrefs.SetInt("EstrellasNivel10", 2);
        Juego.Seconds(1.5f);
        Juego.Click("jugar");
        Juego.Seconds(1.5f);

        Assert.True(Juego.Shows("20/27") && Juego.Shows("4/27"));
        Juego.Click("mundoDosOFF");
        Juego.Seconds(1.5f);
        Assert.Equal(2, PlayerPrefs.GetInt("MundoActual"));
        Assert.True(OnScreen("nivelDiez") && OnScreen("dosEstrellas"));
        Assert.True(OnScreen("nivelMundo2Lock"));
        Juego.Click("nivelDiez");
        // Nivel10 loads as build index 12, which is 10 + 2.
        Assert.Contains("level loaded: 12 Nivel10", Host.Log);
    }

    [Fact]
    public void LevelSelectDrawsStarsLoadsOpenLevelsAndKeepsLockedOnesShut()
    {
        Juego.Start("MenuPrincipal");
        PlayerPrefs.SetInt("EstrellasNivel01", 3);
        PlayerPrefs.SetInt("EstrellasNivel02", 0);
        OpenLevelSelect();

        Assert.True(OnScreen("tresEstrellas") && OnScreen("ceroEstrellas"));
        // Level 3 holds the seeded -1, so its button is not drawn. The locked icon clicked next
        // keeps the loaded level at 2.
        Assert.False(OnScreen("nivelTercero"));
        Juego.Click("nivelMundo1Lock");
        Juego.Seconds(0.5f);
        Assert.Equal(2, Application.loadedLevel);
        Juego.Click("nivelSegundo");
        Assert.Contains("level loaded: 4 Nivel02", Host.Log);
    }

    [Fact]
    public void LevelStillStreamingGoesThroughTheLoadingScene()
    {
        Juego.Start("MenuPrincipal");
        OpenLevelSelect();
        // With the level only half streamed, the click stores 3 in LevelToLoad and goes to the
        // loading scene at index 1 instead.
        Host.StreamProgress = level => 0.5f;

        Juego.Click("nivelPrimero");

        Assert.Equal(3, PlayerPrefs.GetInt("LevelToLoad"));
        Assert.Contains("level loaded: 1 LoadingLevel", Host.Log);
        // Clearing the override lets the loading scene find the level ready, and it loads on the
        // next steps.
        Host.StreamProgress = null;
        Juego.Seconds(0.1f);
        Assert.Contains("level loaded: 3 Nivel01", Host.Log);
    }

    [Fact]
    public void LevelSelectBackReturnsToWorldSelect()
    {
        Juego.Start("MenuPrincipal");
        OpenLevelSelect();

        Juego.Click("backToWorldMenuOff");
        Juego.Seconds(1.6f);

        Assert.True(OnScreen("mundoUnoOFF"));
        Assert.False(OnScreen("nivelPrimero"));
    }

    /// <summary>From the main menu's start through Play and world 1.</summary>
    static void OpenLevelSelect()
    {
        Juego.Seconds(1.5f);
        Juego.Click("jugar");
        Juego.Seconds(1.5f);
        Juego.Click("mundoUnoOFF");
        Juego.Seconds(1.5f);
    }
}
