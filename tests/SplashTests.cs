/*
 * Checks the splash scene's site lock and then its timed logos and flickering lights. StartOnPage
 * sets the page URL, the src value and the allowed entries inside the callback Juego.Start runs
 * before Awake, so the lock check reads them on its first run. When the lock fails, hackedBoard is
 * drawn and SplashScreen stays disabled.
 */
using UnityEngine;
using Xunit;

public class SplashTests
{
    const string Page = "http://games.example/play/robot.html";
    const string Src = "http://cdn.example/builds/robot.unity3d";

    /// <summary>Starts the splash scene on Page with one entry, or none, set by the test before Awake.</summary>
    static void StartOnPage(AuthorizedContext entry)
    {
        Juego.Start("SplashScreen", () =>
        {
            Host.absoluteURL = Page;
            Host.srcValue = Src;
            // A null entry becomes an empty array, so nothing can match.
            Juego.Get<SecuredWebApp>("SplashScreen").authorizedContexts = entry == null ? new AuthorizedContext[0] : new[] { entry };
        });
    }

    /// <summary>
    /// Row one authorizes because a prefix match on the URL and a suffix match on src both hold.
    /// Row two fails because src Equals a mere prefix, even though the URL matches. Row three has
    /// no entries at all.
    /// </summary>
    [Theory]
    [InlineData("http://games.example/", ContextComparisonMethod.StartsWith, "robot.unity3d", ContextComparisonMethod.EndsWith, true)]
    [InlineData(Page, ContextComparisonMethod.Equals, "http://cdn.example/", ContextComparisonMethod.Equals, false)]
    [InlineData(null, ContextComparisonMethod.Equals, null, ContextComparisonMethod.Equals, false)]
    public void SiteLockShowsTheBoardUnlessOneEntryMatchesBothValues(string url, ContextComparisonMethod urlMode, string src, ContextComparisonMethod srcMode, bool authorized)
    {
        StartOnPage(url == null ? null : new AuthorizedContext
        {
            absoluteURL = url, absoluteURLComparisonMethod = urlMode, srcValue = src, srcValueComparisonMethod = srcMode
        });

        Assert.Equal(!authorized, Juego.Get<Renderer>("hackedBoard").enabled);
        Assert.Equal(authorized, Juego.Get<SplashScreen>("SplashScreen").enabled);
    }

    static float Alpha(string logo)
    {
        return Juego.Get<Renderer>(logo).material.color.a;
    }

    [Fact]
    public void SplashFadesTheSponsorLogoThenTheSecondLogoThenLoadsTheLoadingScene()
    {
        StartOnPage(new AuthorizedContext { absoluteURL = Page, srcValue = Src });

        // Timeline: the sponsor logo is fully shown at 1 s and gone by 5.5 s. The second logo is
        // full at 6.5 s, and the loading scene loads by 9.6 s with LevelToLoad set to 2.
        Juego.Seconds(1f);
        Assert.Equal(1f, Alpha("sponsorLogo"), 3);
        Assert.Equal(0f, Alpha("evvaRioLogo"), 3);
        Juego.Seconds(4.5f);
        Assert.Equal(0f, Alpha("sponsorLogo"), 3);
        Juego.Seconds(1f);
        Assert.Equal(1f, Alpha("evvaRioLogo"), 3);
        Assert.DoesNotContain("level loaded: 1 LoadingLevel", Host.Log);
        Juego.Seconds(3.1f);

        Assert.Equal(2, PlayerPrefs.GetInt("LevelToLoad"));
        Assert.Contains("level loaded: 1 LoadingLevel", Host.Log);
    }

    [Fact]
    public void SponsorLightsFlickerTogetherEveryFewSecondsThenGoBackToOne()
    {
        StartOnPage(null);
        Light right = Juego.Get<Light>("luzDerecha");
        Light left = Juego.Get<Light>("luzIzquierda");
        int firstDim = -1;
        // The loop searches at most 660 steps, about 11 s at 60 steps per second, and stops at the
        // first frame where the right light dims. Both lights must then share one value between
        // 0.3 and 0.7.
        for (int frame = 1; frame <= 60 * 11 && firstDim < 0; frame++)
        {
            Host.Step();
            if (right.intensity < 1f)
            {
                firstDim = frame;
                Assert.InRange(right.intensity, 0.3f, 0.7f);
                Assert.Equal(right.intensity, left.intensity);
            }
        }

        // The first dim falls between 3 and 10.5 s, and 0.4 s later both lights are back to 1.
        Assert.InRange(firstDim * Host.FrameTime, 3f, 10.5f);
        Juego.Seconds(0.4f);
        Assert.Equal(1f, right.intensity);
        Assert.Equal(1f, left.intensity);
    }
}
