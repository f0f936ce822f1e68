/*
 * Plays a level scene through the Juego and Host helpers and checks spawning, walking, stars, the
 * checkpoint, deaths and hazards. Each test starts the level, moves or places the player, touches
 * points along x, and advances time with Host.Step or Juego.Seconds. It then asserts on
 * components, PlayerPrefs and the Host log, where sounds and level loads appear as text lines.
 * Positions and times come from the level's layout. For example, Touch(6) leaves a checkpoint at
 * (6, 0.5, 0).
 */
using UnityEngine;
using Xunit;

public class LevelTests
{
    /// <summary>
    /// Reads the live transform on each call, so an assert sees the position after the latest step.
    /// </summary>
    static Vector3 PlayerPosition()
    {
        return Host.Find("Jugador").transform.position;
    }

    [Fact]
    public void LevelStartOpensItsKeyAndHoldsTheMotorForAFifthOfTheSpawnEffect()
    {
        Juego.Start("Nivel01");
        // The key is forced to -1 after Start, and one step later it reads 0. So the level's first
        // frame writes 0 over the -1 value that the menu seeds for levels not yet opened.
        PlayerPrefs.SetInt("EstrellasNivel01", -1);
        CharacterMotor motor = Juego.Get<CharacterMotor>("Jugador");

        Host.Step();
        Assert.Equal(0, PlayerPrefs.GetInt("EstrellasNivel01"));
        Assert.True(Juego.Get<ParticleSystem>("aparicionJugadorGO(Clone)").isPlaying);
        Assert.False(motor.enabled);
        // The motor is still off at 0.15 s and on by 0.25 s, so the hold ends between those two
        // times.
        Juego.Seconds(0.15f);
        Assert.False(motor.enabled);
        Juego.Seconds(0.1f);
        Assert.True(motor.enabled);
    }

    [Fact]
    public void WalkingAcceleratesToTheMaximumFacesTheInputAndFallsUntilGrounded()
    {
        Juego.StartLevel();
        MovimientoJugador walking = Juego.Get<MovimientoJugador>("Jugador");
        Animation robot = Juego.Get<Animation>("RobotAnimado");
        Assert.True(robot.IsPlaying("IdleAnimation"));

        Host.SetAxis("Horizontal", -1);
        // After 1 s of full-left input the speed reads 4 to one decimal. By 2.5 s it sits between
        // 6 and 6.05, which is the cap.
        Juego.Seconds(1f);
        Assert.Equal(4f, walking.velocidadActualJugador, 1);
        Assert.True(robot.IsPlaying("WalkAnimation"));
        // Facing shows in two places that must agree: a negative x scale and signoSentido of -1.
        Assert.True(Host.Find("Jugador").transform.localScale.x < 0);
        Assert.Equal(-1, Juego.Get<Jugador>("Jugador").signoSentido);
        Juego.Seconds(1.5f);
        Assert.InRange(walking.velocidadActualJugador, 6f, 6.05f);
        // About 2.5 s of walking left from the start covers roughly 10 units, hence the range -11
        // to -9.
        Assert.InRange(PlayerPosition().x, -11f, -9f);
        Host.SetAxis("Horizontal", 0);
        Host.Step();
        // A single frame with no input sets the speed to exactly 2, not a value eased down from 6.
        Assert.Equal(2f, walking.velocidadActualJugador);

        // Placing the player at height 3 starts a fall. The falling animation plays within 0.1 s,
        // and within 1 s more the player rests grounded at y 0.5.
        Juego.Put("Jugador", -5, 3);
        Juego.Seconds(0.1f);
        Assert.True(robot.IsPlaying("JumpDownAnimation"));
        Juego.Seconds(1f);
        Assert.Equal(0.5f, PlayerPosition().y, 3);
        Assert.True(Juego.Get<CharacterController>("Jugador").isGrounded);
        // Lifting the controller 0.2 off the ground for one step is enough to switch to the rising
        // animation.
        Juego.Get<CharacterController>("Jugador").Move(new Vector3(0, 0.2f, 0));
        Host.Step();
        Assert.True(robot.IsPlaying("JumpUpAnimation"));
    }

    [Fact]
    public void StarCountsUpToThreeClearsItsFlagShrinksFadesAndPlays()
    {
        Nivel nivel = Juego.StartLevel();

        // The first star sits at x 3. Taking it counts 1, clears only flag 0 of the three, and
        // logs its sound on Estrella1.
        Juego.Touch(3);
        Assert.Equal(1, nivel.estrellasActuales);
        Assert.Equal(new[] { false, true, true }, nivel.estrellasEnabled);
        Assert.Contains("sound: sonidoEstrella1 on Estrella1", Host.Log);
        Assert.True(Juego.Get<Estrella>("Estrella1").particulaEstrellaGO.GetComponent<ParticleSystem>().isPlaying);
        Juego.Seconds(1f);
        // After 1 s the star has shrunk to an x scale of 0.064 and faded to alpha 0.
        Assert.Equal(0.064f, Host.Find("Estrella1").transform.localScale.x, 3);
        Assert.Equal(0f, Juego.Get<Renderer>("Estrella1").material.color.a, 3);

        // With the count already at 3, a further star at x 9 leaves the count at 3 and its flag at
        // index 1 set.
        nivel.estrellasActuales = 3;
        Juego.Touch(9);
        Assert.Equal(3, nivel.estrellasActuales);
        Assert.True(nivel.estrellasEnabled[1]);
    }

    [Fact]
    public void CheckpointRecordsPositionScaleAndStarFlags()
    {
        Nivel nivel = Juego.StartLevel();

        Juego.Touch(3);
        // The star at x 3 is taken before the checkpoint at x 6, so the saved flags already show
        // it cleared.
        Juego.Touch(6);

        Assert.Equal(new Vector3(6, 0.5f, 0), nivel.myCheckPoint.posicionJugador);
        Assert.Equal(Vector3.one, nivel.myCheckPoint.escalaJugador);
        Assert.Equal(new[] { false, true, true }, nivel.myCheckPoint.estrellasVisibles);
        // The checkpoint's own collider is off after the first touch.
        Assert.False(Juego.Get<BoxCollider>("CheckPoint").enabled);
        Assert.Contains("sound: sonidoCheckPoint on CheckPoint", Host.Log);
    }

    [Fact]
    public void BladeExplodesHidesAndRespawnsAtTheCheckpointRestoringStarsPickedAfterIt()
    {
        Nivel nivel = Juego.StartLevel();
        Juego.Touch(3);
        Juego.Touch(6);
        // Stars at 3 and 9 sit on either side of the checkpoint at 6, which gives a count of 2.
        Juego.Touch(9);
        Assert.Equal(2, nivel.estrellasActuales);

        // A blade at x 12 kills the player, and both the player's renderer and the robot mesh hide
        // at once.
        Juego.Touch(12);
        Assert.False(Juego.Get<Renderer>("Jugador").enabled);
        Assert.False(Juego.Get<SkinnedMeshRenderer>("RobotAnimado").enabled);
        Assert.Contains("sound: sonidoMorir", Host.Log);
        // Within 0.4 s the player has respawned at the checkpoint.
        Juego.Seconds(0.4f);

        Assert.Equal(new Vector3(6, 0.5f, 0), PlayerPosition());
        Assert.True(Juego.Get<Renderer>("Jugador").enabled);
        Assert.True(Juego.Get<SkinnedMeshRenderer>("RobotAnimado").enabled);
        // The count falls back to 1, and Estrella2's flag and collider come back, because the
        // checkpoint was saved before the star at x 9 was taken.
        Assert.Equal(1, nivel.estrellasActuales);
        Assert.Equal(new[] { false, true, true }, nivel.estrellasEnabled);
        Assert.True(Juego.Get<SphereCollider>("Estrella2").enabled);
        Assert.Equal(100f, Juego.Get<Jugador>("Jugador").vidaActual);
        Assert.Contains("sound: sonidoAparecer", Host.Log);
        Juego.NoErrors();
    }

    [Fact]
    public void DeathBeforeAnyCheckpointRestartsTheLevel()
    {
        Juego.StartLevel();

        Juego.Touch(12);
        Juego.Seconds(0.4f);

        // Nivel01 is logged as loaded twice, once at start and once at the restart, because no
        // checkpoint was touched.
        Assert.Equal(2, Host.Log.FindAll(line => line == "level loaded: 3 Nivel01").Count);
    }

    [Fact]
    public void RedZoneShrinksWithLifeAndRespawnKeepsTheCheckpointsScaleFacingAndLife()
    {
        Juego.StartLevel();
        Jugador jugador = Juego.Get<Jugador>("Jugador");

        // x 20 is the red zone. After 1 s life is between 78 and 80, so it drains about 20 to 22
        // per second. The y scale equals life / 100; for example, 79 gives 0.79.
        Juego.Touch(20);
        Juego.Seconds(1f);
        Assert.InRange(jugador.vidaActual, 78f, 80f);
        Assert.Equal(jugador.vidaActual / 100f, Host.Find("Jugador").transform.localScale.y, 3);
        // Placing the player at x 2 and giving one frame of left input turns it to face left. The
        // checkpoint at x 6 then saves a shrunk scale with a negative x.
        Juego.Put("Jugador", 2, 0.5f);
        Host.SetAxis("Horizontal", -1);
        Host.Step();
        Host.SetAxis("Horizontal", 0);
        Juego.Touch(6);
        Vector3 shrunk = Host.Find("Jugador").transform.localScale;
        Assert.True(shrunk.x < 0);

        // The grey zone at x 24 kills the player. Respawn restores the saved scale and facing, and
        // life comes back from that scale. For example, an x scale of -0.79 gives a life of 79.
        Juego.Touch(24);
        Juego.Seconds(0.5f);

        Assert.Equal(6f, PlayerPosition().x);
        Assert.Equal(shrunk, Host.Find("Jugador").transform.localScale);
        Assert.Equal(-1, jugador.signoSentido);
        Assert.Equal(-shrunk.x * 100f, jugador.vidaActual, 3);
    }

    /// <summary>Each hazard of the level, met after the checkpoint, kills and respawns there.</summary>
    [Theory]
    [InlineData("grey zone", 24f, 0f, 0.6f)]
    [InlineData("red zone under 30%", 20f, 0f, 4.2f)]
    [InlineData("bullet", 58f, 0f, 1.2f)]
    [InlineData("vertical platform crushing", 44f, 0f, 3.6f)]
    [InlineData("platform pushing into the wall", 39.35f, 0f, 2.4f)]
    [InlineData("crusher's head", 31f, 2f, 0.6f)]
    public void EachHazardKillsAndRespawnsAtTheCheckpoint(string hazard, float x, float wait, float dying)
    {
        Juego.StartLevel();
        Juego.Touch(6);
        // The wait lets a moving hazard reach its spot, as the crusher's head does after 2 s. The
        // dying time covers the hazard's kill plus the respawn. In the red zone, life at about 20
        // per second drops below 30 only after roughly 3.5 s, hence 4.2.
        Juego.Seconds(wait);

        Juego.Touch(x);
        Juego.Seconds(dying);

        Assert.True(Host.Log.Contains("sound: sonidoMorir"), hazard);
        Assert.Equal(new Vector3(6, 0.5f, 0), PlayerPosition());
        Assert.True(Juego.Get<Renderer>("Jugador").enabled);
    }

    [Fact]
    public void VerticalPlatformBesideThePlayerWithAWallOnItsLeftDoesNotKill()
    {
        Juego.StartLevel();
        // After 3 s the vertical platform has moved. The wall is then set at x 42, on the
        // platform's left, and the player is touched in at (42.65, 1.1) beside the platform.
        Juego.Seconds(3f);
        Juego.Put("Pared", 42, 1.5f);

        Juego.Touch(42.65f, 1.1f);
        Juego.Seconds(1f);

        Assert.DoesNotContain("sound: sonidoMorir", Host.Log);
        Assert.True(Juego.Get<Renderer>("Jugador").enabled);
    }

    [Fact]
    public void JumpHeightTriggerSetsTheMotorsBaseHeight()
    {
        Juego.StartLevel();

        // The trigger at x 27 sets the motor's jump base height to 3.
        Juego.Touch(27);

        Assert.Equal(3f, Juego.Get<CharacterMotor>("Jugador").jumping.baseHeight);
    }
}
