/*
 * Drives the first level's main camera through Juego: the player is placed with Put, frames run
 * with Seconds, and the camera's transform, viewport rect and orthographic size are read back,
 * along with the host log for the music. Every test starts a fresh scene with PlayerPrefs cleared,
 * so nothing carries over between tests.
 */
using UnityEngine;
using Xunit;

public class CameraTests
{
    static Transform View()
    {
        return Host.Find("Main Camera").transform;
    }

    [Fact]
    public void CameraFollowsThePlayerStopsAtItsBorderAndZoomsOutWhileAboveTheGround()
    {
        Juego.StartLevel();
        Camera view = Juego.Get<Camera>("Main Camera");

        Juego.Put("Jugador", 18, 0.5f);
        Juego.Seconds(2f);
        Assert.Equal(18f, View().position.x, 0);
        Juego.Put("Jugador", 84, 0.5f);
        Juego.Seconds(3f);
        // Near the level's end the camera stops short of the player. With size 5 and a 4:3 view
        // the half width is 5 × 4 / 3 ≈ 6.67, so the camera's x plus that is the view's right
        // edge, which must land between 84 and 86.
        Assert.InRange(View().position.x + 5f * 4f / 3f, 84f, 86f);
        Assert.Equal(5f, view.orthographicSize, 1);

        Juego.Put("Jugador", 48, 12f);
        Juego.Seconds(0.8f);
        Assert.True(view.orthographicSize > 6.5f, "size " + view.orthographicSize);
        Juego.Seconds(2f);
        Assert.Equal(5f, view.orthographicSize, 1);
    }

    [Fact]
    public void DetermineCameraPositionMovesTheTargetToAListedPosition()
    {
        Juego.StartLevel();
        CameraSmoothFollow2D follow = Juego.Get<CameraSmoothFollow2D>("Main Camera");

        follow.DetermineCameraPosition(1);
        Assert.Equal(Host.Find("PosicionCamara1").transform.position, follow.cameraTarget.transform.position);
        follow.DetermineCameraPosition(0);
        Assert.Equal(Host.Find("PosicionCamara0").transform.position, follow.cameraTarget.transform.position);
    }

    [Theory]
    [InlineData(800, 600, 0f, 0f, 1f, 1f)]
    [InlineData(1920, 1080, 0.125f, 0f, 0.75f, 1f)]
    [InlineData(1280, 1024, 0f, 0.03125f, 1f, 0.9375f)]
    public void CameraKeepsFourByThreeAndLightsAndSceneryTakeTheirDepth(int width, int height, float x, float y, float w, float h)
    {
        Juego.Start("Nivel01", () => Host.SetScreen(width, height));
        Host.Step();

        Rect kept = Juego.Get<Camera>("Main Camera").rect;
        // The rect keeps 4:3 inside the screen. At 1920×1080 a 4:3 view is 1440 wide, which is
        // 0.75 of the screen and leaves 0.125 on each side. At 1280×1024 the 4:3 height is 960,
        // which is 0.9375 of the screen and leaves 0.03125 above and below.
        Assert.Equal(new[] { x, y, w, h }, new[] { kept.x, kept.y, kept.width, kept.height }, new Close());
        Assert.Equal(-6.5f, View().position.z);
        Assert.Equal(1f, Host.Find("Decorado").transform.position.z);
    }

    [Fact]
    public void MusicPlaysTheIntroWhenSoundIsOnThenOneOfFourLoops()
    {
        Juego.Start("Nivel01", () => PlayerPrefs.SetInt("SoundOn", 1));

        Assert.Contains("sound: intro on intro", Host.Log);
        Juego.Seconds(3.9f);
        Assert.Single(Host.Log, line => line.StartsWith("sound:"));
        Juego.Seconds(0.2f);
        // Split keeps the text after " on ", the name of the object that played the sound, and
        // that name is then looked up for its AudioSource.
        string loop = Host.Log.FindLast(line => line.StartsWith("sound:")).Split(" on ")[1];
        Assert.Contains(loop, new[] { "NoonMuzik", "Fat Pixel Monstaz", "Pixeloopapa", "Vector panic" });
        Assert.True(Juego.Get<AudioSource>(loop).loop);
    }

    sealed class Close : System.Collections.Generic.IEqualityComparer<float>
    {
        public bool Equals(float a, float b) => System.Math.Abs(a - b) < 1e-4f;
        public int GetHashCode(float value) => 0;
    }
}
