/*
 * Plays the first level to check a zone that turns jumping on, the bad robot's reset, the
 * countdown digits and the crusher's trigger. It reads the player's CharacterMotor and Renderer,
 * named transforms and the host log. NoErrors then requires that no log line starts with exception
 * or error.
 */
using UnityEngine;
using Xunit;

/// <summary>The four parts of the scripts that nothing joined, each on WebPlayer's level scene.</summary>
public class JoinTests
{
    [Fact]
    public void GreenZoneEnablesJumpingWhileInsideAndDisablesItOnLeaving()
    {
        Juego.StartLevel();
        CharacterMotor motor = Juego.Get<CharacterMotor>("Jugador");
        Light light = Juego.Get<Light>("LuzZonaVerde");

        // x 16 is inside the zone and x 13.5 outside it. Each Touch plus 0.3 s lets the trigger
        // answer before jumping, light and sound are checked.
        Juego.Touch(16);
        Juego.Seconds(0.3f);
        Assert.True(motor.jumping.enabled);
        Assert.Equal(0.5f, light.intensity, 3);
        Assert.Contains("sound: sonidoSensorZonaVerde on SensorZonaVerde", Host.Log);

        Juego.Touch(13.5f);
        Juego.Seconds(0.3f);
        Assert.False(motor.jumping.enabled);
        Assert.Equal(0f, light.intensity, 3);
        Juego.NoErrors();
    }

    [Fact]
    public void BadRobotTouchingThePlayerGoesBackToItsPathsFirstNode()
    {
        Juego.StartLevel();
        Transform robot = Host.Find("RobotMalo").transform;
        Juego.Seconds(3f);
        // After 3.3 s the robot has walked to between x 63.5 and 64. Touching it puts it back at x
        // 62, y 0.5, with its path progress near 0.
        Assert.InRange(robot.position.x, 63.5f, 64f);

        Juego.Touch(robot.position.x);

        Assert.Equal(62f, robot.position.x, 1);
        Assert.Equal(0.5f, robot.position.y, 3);
        Assert.True(Juego.Get<TestRobotMalo>("RobotMalo").porcentajeActual < 0.01f);
        Juego.NoErrors();
    }

    [Fact]
    public void CountdownShowsEachDigitAsATextureOffsetAndStopsAtZero()
    {
        Juego.Start("Nivel01");
        string[] digits = { "aMinutos", "bMinutos", "aSegundos", "bSegundos" };

        Juego.Seconds(74.5f);
        Assert.Equal(new[] { 0f, 0.1f, 0.1f, 0.5f }, System.Array.ConvertAll(digits, Offset));
        Juego.Seconds(80f);
        Assert.Equal(new[] { 0f, 0f, 0f, 0f }, System.Array.ConvertAll(digits, Offset));
    }

    static float Offset(string digit)
    {
        // Rounding to three places keeps float error in the offset from breaking the exact array
        // comparison.
        return (float)System.Math.Round(Juego.Get<Renderer>(digit).material.mainTextureOffset.x, 3);
    }

    /// <summary>Runs frames until the crusher goes down below, or up above, that height.</summary>
    static void WaitForCrusher(bool down, float height)
    {
        Transform crusher = Host.Find("Aplastador").transform;
        Aplastadores moving = crusher.GetComponent<Aplastadores>();
        // Going down, frames run until the direction is no longer 1 and the crusher is at or below
        // the height. Going up, they run until the direction is 1 and it is at or above the
        // height.
        while (down ? moving.direccionAnimacion == 1 || crusher.position.y > height
                    : moving.direccionAnimacion != 1 || crusher.position.y < height)
        {
            Host.Step();
        }
    }

    [Fact]
    public void CrusherTriggerKillsOnTheWayDownAndSparesOnTheWayUp()
    {
        Juego.StartLevel();
        Juego.Touch(6);

        WaitForCrusher(true, 2.4f);
        Juego.Touch(31);
        // Touched at x 31 once the crusher is at or below 2.4 but still above 2, the player is
        // hidden at once. 0.4 s later it is shown again at (6, 0.5, 0), where it was first
        // touched.
        Assert.False(Juego.Get<Renderer>("Jugador").enabled);
        Assert.True(Host.Find("Aplastador").transform.position.y > 2f);
        Juego.Seconds(0.4f);
        Assert.Equal(new Vector3(6, 0.5f, 0), Host.Find("Jugador").transform.position);
        Assert.True(Juego.Get<Renderer>("Jugador").enabled);

        WaitForCrusher(false, 1.8f);
        int deaths = Host.Log.FindAll(line => line == "sound: sonidoMorir").Count;
        Juego.Touch(31);
        Juego.Seconds(0.5f);
        Assert.Equal(31f, Host.Find("Jugador").transform.position.x);
        Assert.True(Juego.Get<Renderer>("Jugador").enabled);
        Assert.Equal(deaths, Host.Log.FindAll(line => line == "sound: sonidoMorir").Count);
    }
}
