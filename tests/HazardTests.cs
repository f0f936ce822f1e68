/*
 * Runs the first level's moving hazards and checks where they stand at chosen times: the crusher
 * and its column of children, the two platforms, the four square points and the turret's bullets.
 * Positions, public fields and getters are read between runs of frames. Two tests change a
 * rotation or a flag through Juego.Start's callback before any frame runs.
 */
using System;
using UnityEngine;
using Xunit;

public class HazardTests
{
    static int CountNamed(string name)
    {
        int count = 0;
        // Bullet clones are counted by scanning every object tagged Untagged and matching the
        // name, so a bullet given another tag or name is not counted.
        foreach (GameObject tagged in GameObject.FindGameObjectsWithTag("Untagged"))
        {
            count += tagged.name == name ? 1 : 0;
        }
        return count;
    }

    [Fact]
    public void CrusherLoopsBetweenItsPointsGrowingItsColumnDownAndTrimmingItUp()
    {
        Juego.Start("Nivel01");
        Transform crusher = Host.Find("Aplastador").transform;
        Aplastadores moving = crusher.GetComponent<Aplastadores>();
        int longest = 0;

        Juego.Seconds(1.6f);
        Assert.Equal(0.5f, crusher.position.y, 3);
        Assert.Equal(0, moving.direccionAnimacion);
        // At 1.6 s the crusher is down at y 0.5, and its child count there is kept as the long
        // column. Back up at y 6 it must have shrunk to two or three.
        longest = crusher.childCount;
        Juego.Seconds(1.2f);
        Assert.Equal(1, moving.direccionAnimacion);
        Juego.Seconds(1.6f);

        Assert.Equal(6f, crusher.position.y, 3);
        Assert.True(longest >= 7, "column of " + longest);
        Assert.InRange(crusher.childCount, 2, 3);
        Juego.Seconds(1.2f);
        Assert.Equal(2, moving.direccionAnimacion);
    }

    [Fact]
    public void HorizontalPlatformPingPongsAndReportsItsDirection()
    {
        Juego.Start("Nivel01");
        Transform platform = Host.Find("PlataformaHorizontal").transform;
        MovimientoPlataforma moving = platform.GetComponent<MovimientoPlataforma>();

        // The platform runs between x 36 and 38.8. It is midway heading right at 1.25 s and at the
        // right end by 2.1 s, then midway heading left at 3.35 s and at the left end by 4.2 s.
        Juego.Seconds(1.25f);
        Assert.InRange(platform.position.x, 36.5f, 38.5f);
        Assert.True(moving.DevolverEsDerecha());
        Juego.Seconds(0.85f);
        Assert.Equal(38.8f, platform.position.x, 3);
        Juego.Seconds(1.25f);
        Assert.InRange(platform.position.x, 36.5f, 38.5f);
        Assert.False(moving.DevolverEsDerecha());
        Juego.Seconds(0.85f);
        Assert.Equal(36f, platform.position.x, 3);
    }

    [Fact]
    public void VerticalPlatformHangsBaseSegmentsGoingDownAndDropsThemGoingUp()
    {
        Juego.Start("Nivel01");
        BasePlataformaVertical hanging = Juego.Get<BasePlataformaVertical>("PlataformaVertical");
        MovimientoPlataforma lift = Juego.Get<MovimientoPlataforma>("PlataformaVertical");

        Juego.Seconds(0.5f);
        Assert.True(hanging.contadorBases > 1);
        Assert.False(lift.DevolverAnimacionTerminada());
        Juego.Seconds(3f);
        // By 3.5 s the lift has settled at y 1.2 with its animation done and a single base left.
        // By 6.7 s it is moving again and the count has grown.
        Assert.Equal(1.2f, Host.Find("PlataformaVertical").transform.position.y, 3);
        Assert.True(lift.DevolverAnimacionTerminada());
        Assert.Equal(1, hanging.contadorBases);
        Juego.Seconds(1.5f);
        Assert.True(lift.DevolverEsArriba());
        Juego.Seconds(1.7f);
        Assert.False(lift.DevolverAnimacionTerminada());
        Assert.True(hanging.contadorBases > 1);
    }

    [Fact]
    public void SquareSendsEachPointToTheNextCornerAndRoundAgain()
    {
        Juego.Start("Nivel01");
        string[] points = { "PuntoUno", "PuntoDos", "PuntoTres", "PuntoCuatro" };
        Vector3[] corners = Array.ConvertAll(points, name => Host.Find(name).transform.position);

        Juego.Seconds(1.55f);
        // Corners are read before any frame runs, so at 1.55 s point i stands where point i + 1
        // began, wrapping from the fourth to the first. At 6.05 s each point is back home.
        for (int i = 0; i < 4; i++)
        {
            Assert.Equal(corners[(i + 1) % 4], Host.Find(points[i]).transform.position);
        }
        Juego.Seconds(4.5f);
        for (int i = 0; i < 4; i++)
        {
            Assert.Equal(corners[i], Host.Find(points[i]).transform.position);
        }
    }

    [Fact]
    public void SquareRightToLeftOffSendsEachPointToThePreviousCorner()
    {
        Juego.Start("Nivel01", () => Juego.Get<MovimientoCuadradoAplastadores>("CuadradoAplastadores").derechaAIzquierda = false);
        string[] points = { "PuntoUno", "PuntoDos", "PuntoTres", "PuntoCuatro" };
        Vector3[] corners = Array.ConvertAll(points, name => Host.Find(name).transform.position);

        Juego.Seconds(1.55f);
        for (int i = 0; i < 4; i++)
        {
            // (i + 3) % 4 is the previous corner, so the first point takes the fourth's place.
            Assert.Equal(corners[(i + 3) % 4], Host.Find(points[i]).transform.position);
        }
    }

    [Fact]
    public void TurretFiresBurstsThenCoolsDownAndBulletsDieFarAway()
    {
        Juego.Start("Nivel01");

        Juego.Seconds(1f);
        // Three bullets are out after one second, the first found near x 59. At two seconds all
        // are gone, and at three a new burst has started with one.
        Assert.Equal(3, CountNamed("balasMolde(Clone)"));
        GameObject first = Host.Find("balasMolde(Clone)");
        Assert.InRange(first.transform.position.x, 58.5f, 59.5f);
        Juego.Seconds(1f);
        Assert.Equal(0, CountNamed("balasMolde(Clone)"));
        Juego.Seconds(1f);
        Assert.Equal(1, CountNamed("balasMolde(Clone)"));
    }

    [Fact]
    public void TurretTurnedAboutItsViewAxisFiresAlongItsOwnRight()
    {
        Juego.Start("Nivel01", () => Host.Find("Torreta").transform.rotation = Quaternion.Euler(0, 0, 90));

        Juego.Seconds(1f);
        Vector3 first = Host.Find("balasMolde(Clone)").transform.position;
        // Turned 90° about z, the turret's right points along world y, so the bullet keeps x 55
        // and rises to between 4.2 and 5.2.
        Assert.Equal(55f, first.x, 3);
        Assert.InRange(first.y, 4.2f, 5.2f);
    }
}
