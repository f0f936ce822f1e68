/*
 * Checks the in-level HUD and the level-cleared panel by clicking named controls and reading the
 * drawn controls, the host log, Time.timeScale and PlayerPrefs. ClearLevel collects stars by
 * touching their x positions and ends the level at x 75. Later tests seed star counts in
 * PlayerPrefs before pressing nextLevel, so the saving and unlocking rules run on those values.
 */
using UnityEngine;
using Xunit;

public class HudTests
{
    static Rect RectOf(string content)
    {
        return Host.Drawn.Find(c => c.content == content).rect;
    }

    static float Pitch()
    {
        return Juego.Get<SoundRestrictCamera>("SoundRestrictCamera").audioSources[1].pitch;
    }

    [Fact]
    public void PauseStopsTimeSlidesThePanelInAndLowersTheMusicUntilContinue()
    {
        Juego.StartLevel();
        // The horizontal axis stays held for the whole test, so the player stops only while paused
        // and moves right again after continue.
        Host.SetAxis("Horizontal", 1);

        Juego.Click("pausar");
        Vector3 paused = Host.Find("Jugador").transform.position;
        // Frames keep running while timeScale is 0, letting the panel reach y 0 and the music
        // pitch fall to 0.9 while the player stays put.
        Juego.Seconds(1.3f);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(paused, Host.Find("Jugador").transform.position);
        Assert.Equal(0f, RectOf("fondoHUD").y);
        Assert.Equal(0.9f, Pitch(), 3);

        Juego.Click("continuar");
        Juego.Seconds(1.3f);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(-420f, RectOf("fondoHUD").y);
        Assert.Equal(1f, Pitch(), 3);
        Assert.True(Host.Find("Jugador").transform.position.x > paused.x);
    }

    [Fact]
    public void HudRestartsTheLevelAndPausedGoesToTheMainMenu()
    {
        Juego.StartLevel();

        Juego.Click("restart");
        Assert.Equal(2, Host.Log.FindAll(line => line == "level loaded: 3 Nivel01").Count);
        Juego.Seconds(0.3f);
        Juego.Click("pausar");
        Juego.Seconds(1.2f);
        Juego.Click("menuPrincipal");

        Assert.Contains("level loaded: 2 MenuPrincipal", Host.Log);
        Juego.Seconds(0.1f);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void HudCountsStarsTogglesMusicAndSoundAndOpensThePages()
    {
        Juego.Start("Nivel01");
        Juego.Seconds(0.3f);
        Assert.True(Juego.Shows("points0"));
        Juego.Touch(3);
        Assert.True(Juego.Shows("points1"));
        SoundRestrictCamera music = Juego.Get<SoundRestrictCamera>("SoundRestrictCamera");
        // Juego.Start, unlike StartLevel, leaves MusicOn and SoundOn unset. Music source 4
        // therefore starts silent, and one click of each toggle turns them on.
        Assert.Equal(0f, music.audioSources[4].volume);

        Juego.Click("musicaStyle");
        Juego.Click("sonidoStyle");
        Assert.Equal(1, PlayerPrefs.GetInt("MusicOn"));
        Assert.Equal(0.5f, music.audioSources[4].volume);
        Assert.Equal(1, PlayerPrefs.GetInt("SoundOn"));
        Assert.True(Juego.Get<MaquinaEstados>("Nivel01").sonido);
        Juego.Click("pausar");
        Juego.Seconds(1.2f);
        Juego.Click("sponsorLogo");
        Juego.Click("moreGames");
        // The sponsor logo and the more games button open the same page, giving two page lines.
        // Three of the clicks log the click sound.
        Assert.Equal(2, Host.Log.FindAll(line => line.StartsWith("page: window.open('http://www.games-portal.example'")).Count);
        Assert.Equal(3, Host.Log.FindAll(line => line == "sound: clickSound").Count);
    }

    [Fact]
    public void HintSlidesInAfterItsDelayThenOutAgain()
    {
        Juego.StartLevel();

        Juego.Seconds(3f);
        // 3.3 s into the level the hint sits at x 10 and is 200 wide. Six seconds later it has
        // moved out to x -300.
        Assert.Equal(10f, RectOf("consejo").x, 1);
        Assert.Equal(200f, RectOf("consejo").width);
        Juego.Seconds(6f);
        Assert.Equal(-300f, RectOf("consejo").x, 1);
    }

    /// <summary>Picks the stars at those places, reaches the level's end and waits for the panel.</summary>
    static Nivel ClearLevel(string level, params float[] stars)
    {
        Nivel nivel = Juego.StartLevel(level);
        foreach (float x in stars)
        {
            Juego.Touch(x);
        }
        // x 75 is where the level ends, and the two seconds give the cleared panel time to appear.
        Juego.Touch(75);
        Juego.Seconds(2f);
        return nivel;
    }

    [Fact]
    public void LevelClearedShowsThePanelAndNextLevelSavesTheStarsAndLoadsTheNextLevel()
    {
        // Stars at x 3, 9 and 70 make three. The level, world 1 and the total all save 3, and the
        // three-star sound plays.
        ClearLevel("Nivel01", 3, 9, 70);

        Assert.False(Juego.Get<CharacterMotor>("Jugador").enabled);
        Assert.False(Juego.Shows("fondoHUD"));
        Assert.True(Juego.Shows("fondoLC") && Juego.Shows("pointThreeOn"));
        Assert.Equal(new Rect(200, 130, 400, 400), RectOf("fondoLC"));
        Assert.Contains("sound: TresEstrellas", Host.Log);
        Juego.Click("nextLevel");

        Assert.Equal(3, PlayerPrefs.GetInt("EstrellasNivel01"));
        Assert.Equal(3, PlayerPrefs.GetInt("EstrellasMundo1"));
        Assert.Equal(3, PlayerPrefs.GetInt("EstrellasTotales"));
        Assert.Contains("level loaded: 4 Nivel02", Host.Log);
    }

    [Fact]
    public void NextLevelKeepsTheBestScoreAndGoesThroughLoadingWhileStreaming()
    {
        ClearLevel("Nivel05", 3);
        // This is seeded after a one-star clear, so the higher saved 2 must survive.
        PlayerPrefs.SetInt("EstrellasNivel05", 2);
        // With the next level only half streamed, nextLevel stores its index in LevelToLoad and
        // loads the loading scene, index 1. Scene indices run two above the level number, so
        // Nivel06 is 8.
        Host.StreamProgress = level => 0.5f;

        Juego.Click("nextLevel");

        Assert.Equal(2, PlayerPrefs.GetInt("EstrellasNivel05"));
        Assert.Equal(8, PlayerPrefs.GetInt("LevelToLoad"));
        Assert.Contains("level loaded: 1 LoadingLevel", Host.Log);
    }

    [Theory]
    [InlineData(21, 1, 0)]
    [InlineData(42, 0, 1)]
    public void NextLevelRecomputesWorldTotalsAndUnlocksWorlds(int saved, int world2, int world3)
    {
        ClearLevel("Nivel01");
        // Levels 2 through 1 + saved / 3 get three stars each: 21 fills levels 2 to 8, and 42
        // fills levels 2 to 15.
        for (int level = 2; level <= 1 + saved / 3; level++)
        {
            PlayerPrefs.SetInt("EstrellasNivel" + level.ToString("00"), 3);
        }
        // The -1 on level 25 must not change the total, which has to equal saved.
        PlayerPrefs.SetInt("EstrellasNivel25", -1);

        Juego.Click("nextLevel");

        Assert.Equal(saved, PlayerPrefs.GetInt("EstrellasTotales"));
        Assert.Equal(System.Math.Min(saved, 24), PlayerPrefs.GetInt("EstrellasMundo1"));
        Assert.Equal(world2, PlayerPrefs.GetInt("Mundo2Activado"));
        Assert.Equal(world3, PlayerPrefs.GetInt("Mundo3Activado"));
    }

    [Theory]
    [InlineData(19, false)]
    [InlineData(20, true)]
    public void LevelNineNeedsTwentyStarsInWorldOne(int worldOne, bool opens)
    {
        ClearLevel("Nivel09");
        for (int level = 1; level <= 8; level++)
        {
            // worldOne is spread over levels 1 to 8, worldOne / 8 each plus one more for the first
            // worldOne % 8. So 19 gives three levels of 3 and five of 2, and 20 gives four of
            // each.
            PlayerPrefs.SetInt("EstrellasNivel0" + level, level <= worldOne % 8 ? worldOne / 8 + 1 : worldOne / 8);
        }

        Juego.Click("nextLevel");

        // Nivel10 loads, as scene 12, only at 20 stars. At 19 the unlock20points message is drawn
        // instead.
        Assert.Equal(opens, Host.Log.Contains("level loaded: 12 Nivel10"));
        Assert.Equal(!opens, Juego.Shows("unlock20points"));
    }

    [Fact]
    public void LevelEighteenSavesAndReturnsToTheMenu()
    {
        ClearLevel("Nivel18", 3);

        Juego.Click("nextLevel");

        Assert.Equal(1, PlayerPrefs.GetInt("EstrellasNivel18"));
        Assert.Equal(1, PlayerPrefs.GetInt("EstrellasMundo2"));
        Assert.Contains("level loaded: 2 MenuPrincipal", Host.Log);
    }

    [Fact]
    public void LevelClearedRestartAndMainMenuButtons()
    {
        ClearLevel("Nivel01");
        Juego.Click("restartLevel");
        Assert.Equal(2, Host.Log.FindAll(line => line == "level loaded: 3 Nivel01").Count);

        Juego.Seconds(0.3f);
        Juego.Touch(75);
        Juego.Seconds(2f);
        Juego.Click("mainMenu");
        Assert.Contains("level loaded: 2 MenuPrincipal", Host.Log);
    }
}
