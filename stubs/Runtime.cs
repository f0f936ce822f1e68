// Stand-in for the Unity engine's runtime services: Time, Input, Screen, PlayerPrefs, Debug,
// Application and the immediate-mode GUI. What the host sets (axes, screen size, page, streaming)
// comes from Host; what the game asks of the web page is reported to it.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>Game time at the start of this frame, in seconds.</summary>
        public static float time { get { return (float)Host.gameTime; } }

        /// <summary>This frame's length, scaled by timeScale.</summary>
        public static float deltaTime { get { return Host.frameDelta; } }

        /// <summary>Kept across level loads.</summary>
        public static float timeScale { get; set; } = 1f;
    }

    public static class Input
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxis(string axisName)
        {
            float value;
            return axes.TryGetValue(axisName, out value) ? value : 0f;
        }
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 800;
        public static int height { get; internal set; } = 600;
    }

    /// <summary>Saved keys, kept for the whole run of the program.</summary>
    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, int> keys = new SortedDictionary<string, int>();

        public static int GetInt(string key)
        {
            int value;
            return keys.TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            keys[key] = value;
        }

        public static bool HasKey(string key)
        {
            return keys.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            keys.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Host.Report("log: " + message);
        }
    }

    public static class Application
    {
        /// <summary>The page the host says the game runs in; empty unless the host sets it.</summary>
        public static string absoluteURL { get { return Host.absoluteURL; } }

        public static string srcValue { get { return Host.srcValue; } }

        public static int loadedLevel { get { return Host.loadedLevel; } }

        public static string loadedLevelName { get { return Host.loadedLevel < 0 ? string.Empty : Host.Scenes[Host.loadedLevel].Key; } }

        /// <summary>Replaces the scene with the build list's entry at the end of this frame.</summary>
        public static void LoadLevel(int index)
        {
            if (index < 0 || index >= Host.Scenes.Count)
            {
                Host.Report("error: level " + index + " is not in the build list");
                return;
            }
            Host.levelRequest = index;
        }

        public static void LoadLevel(string name)
        {
            int index = Host.SceneIndex(name);
            if (index < 0)
            {
                Host.Report("error: level '" + name + "' is not in the build list");
                return;
            }
            LoadLevel(index);
        }

        /// <summary>How much of the level has downloaded, from the host; 1 when it says nothing.</summary>
        public static float GetStreamProgressForLevel(int levelIndex)
        {
            return Host.StreamProgress == null ? 1f : Host.StreamProgress(levelIndex);
        }

        public static float GetStreamProgressForLevel(string levelName)
        {
            return GetStreamProgressForLevel(Host.SceneIndex(levelName));
        }

        public static void ExternalEval(string script)
        {
            Host.Report("page: " + script);
        }
    }

    public class GUIStyleState
    {
        public Texture2D background;
    }

    public class GUIStyle
    {
        public string name = string.Empty;
        public GUIStyleState normal = new GUIStyleState();
        public GUIStyleState hover = new GUIStyleState();
    }

    public class GUISkin : Object
    {
        public GUIStyle button = new GUIStyle();
    }

    /// <summary>
    /// Immediate-mode controls: each call is recorded for the host, and a click the host queued goes
    /// to the first button or toggle of the next OnGUI pass whose rect holds it.
    /// </summary>
    public static class GUI
    {
        private static readonly GUISkin defaultSkin = new GUISkin();
        private static GUISkin currentSkin = defaultSkin;

        public static GUISkin skin
        {
            get { return currentSkin; }
            set { currentSkin = value ?? defaultSkin; }
        }

        public static void Box(Rect position, Texture2D image)
        {
            Host.Draw("box", position, NameOf(image), null, null);
        }

        public static void Label(Rect position, string text)
        {
            Host.Draw("label", position, text, null, null);
        }

        public static bool Button(Rect position, Texture2D image)
        {
            return Host.Draw("button", position, NameOf(image), NameOf(skin.button.normal.background), null);
        }

        public static bool Button(Rect position, string text)
        {
            return Host.Draw("button", position, text, NameOf(skin.button.normal.background), null);
        }

        /// <summary>Returns the flipped value when clicked, else the value given.</summary>
        public static bool Toggle(Rect position, bool value, string text, GUIStyle style)
        {
            bool clicked = Host.Draw("toggle " + (value ? "on" : "off"), position, text, null, style == null ? null : style.name);
            return clicked ? !value : value;
        }

        private static string NameOf(Object asset)
        {
            return asset == null ? null : asset.name;
        }
    }
}
