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
        return (float)System.Math.Round(Juego.Get<Renderer>(digit).material.mainTextureOffset.x, 3);
    }
}
