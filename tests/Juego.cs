using System.IO;
using UnityEngine;
using WebPlayer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a WebPlayer scene on a new clock with no saved keys, and drives it as the host does.</summary>
static class Juego
{
    public static void Start(string scene, System.Action beforeAwake = null)
    {
        Scenes.Register();
        Host.Reset();
        PlayerPrefs.DeleteAll();
        Host.SceneBuilt = beforeAwake;
        Host.LoadLevel(Host.SceneIndex(scene));
        Host.SceneBuilt = null;
    }

    public static void Seconds(float seconds)
    {
        for (int frame = (int)System.Math.Round(seconds / Host.FrameTime); frame > 0; frame--)
        {
            Host.Step();
        }
    }

    /// <summary>Level 1, or the level named, with sound on, once the player has spawned.</summary>
    public static Nivel StartLevel(string level = "Nivel01")
    {
        Start(level);
        PlayerPrefs.SetInt("SoundOn", 1);
        Seconds(0.3f);
        return Get<Nivel>(level);
    }

    public static void Click(string name)
    {
        Assert.True(Program.Click(name, TextWriter.Null), "nothing on the screen shows " + name);
    }

    public static T Get<T>(string name) where T : Component
    {
        return Host.Find(name).GetComponent<T>();
    }

    public static void Put(string name, float x, float y)
    {
        Transform moved = Host.Find(name).transform;
        moved.position = new Vector3(x, y, moved.position.z);
    }

    /// <summary>Moves the player there and runs the two frames in which triggers answer.</summary>
    public static void Touch(float x, float y = 0.5f)
    {
        Put("Jugador", x, y);
        Seconds(2 * Host.FrameTime);
    }

    public static bool Shows(string content)
    {
        return Host.Drawn.Exists(c => c.content == content || c.background == content);
    }

    public static void NoErrors()
    {
        Assert.DoesNotContain(Host.Log, line => line.StartsWith("exception") || line.StartsWith("error"));
    }
}
