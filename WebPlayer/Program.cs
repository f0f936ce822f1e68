// The program that plays the web player's part: it loads the game's scenes on the stand-in engine,
// drives the frames and passes on what the user types, one command a line.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace WebPlayer
{
    /// <summary>
    /// Turns Host into an interactive player: Main registers and loads one scene, then every line
    /// of standard input goes through Execute, which runs frames or reads or changes the scene that
    /// Host holds.
    /// </summary>
    public static class Program
    {
        public const string Usage =
            "commands: frames N | click NAME | axis NAME VALUE | put OBJECT X Y | screen | show OBJECT | prefs";

        /// <summary>dotnet run --project WebPlayer [--scene N|NAME] [--stream SECONDS]</summary>
        public static int Main(string[] args)
        {
            // Register must fill Host.Scenes before SceneIndex and the range check read it; Reset
            // runs before the arguments are read because it would set StreamProgress back to null.
            Scenes.Register();
            Host.Reset();
            int scene = 0;
            // Arguments come in flag and value pairs: an unknown flag is skipped along with its
            // value, and a last word with no value is ignored.
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--scene")
                {
                    // A number is taken as the index and any other word as a scene name;
                    // SceneIndex gives -1 for an unknown name, which the check below rejects. With
                    // the list from Scenes.Register, "--scene Nivel03" gives 5.
                    scene = int.TryParse(args[i + 1], out int index) ? index : Host.SceneIndex(args[i + 1]);
                }
                else if (args[i] == "--stream")
                {
                    float seconds = float.Parse(args[i + 1], CultureInfo.InvariantCulture);
                    // The level index is ignored, so every level reports the same share of the
                    // given seconds that has passed in unscaled time, capped at 1: with "--stream
                    // 4", every level is at 0.5 after 120 frames.
                    Host.StreamProgress = level => (float)Math.Min(1.0, Host.UnscaledTime / seconds);
                }
            }
            if (scene < 0 || scene >= Host.Scenes.Count)
            {
                Console.Error.WriteLine("no such scene; the build list has 0 to " + (Host.Scenes.Count - 1));
                return 2;
            }
            // The handler is subscribed before the first load so that the "level loaded" report of
            // that load is printed too.
            Host.Reported += line => Console.WriteLine(line);
            Host.LoadLevel(scene);
            Console.WriteLine(Usage);
            string line;
            // An exception from a command, such as a number that does not parse, is not caught
            // here and ends the program.
            while ((line = Console.ReadLine()) != null)
            {
                Execute(line, Console.Out);
            }
            return 0;
        }

        /// <summary>Carries out one typed command.</summary>
        public static void Execute(string line, TextWriter output)
        {
            // A run of spaces counts as one separator, and argument rejoins the words after the
            // command with single spaces, so a name matches only if its inner spaces are single.
            string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                return;
            }
            string argument = string.Join(" ", words.Skip(1));
            switch (words[0])
            {
                case "frames" when words.Length == 2:
                    // A count of zero or less runs no frame.
                    for (int i = int.Parse(words[1]); i > 0; i--)
                    {
                        Host.Step();
                    }
                    break;
                case "click" when words.Length >= 2:
                    Click(argument, output);
                    break;
                case "axis" when words.Length == 3:
                    Host.SetAxis(words[1], float.Parse(words[2], CultureInfo.InvariantCulture));
                    break;
                case "put" when words.Length >= 4:
                    // The name is every word between "put" and the last two: "put Main Camera 3 4"
                    // moves Main Camera to x 3, y 4 and keeps its z.
                    Put(string.Join(" ", words.Skip(1).Take(words.Length - 3)), Number(words[words.Length - 2]), Number(words[words.Length - 1]), output);
                    break;
                case "screen":
                    // Drawn holds the latest OnGUI pass, so before the first frame only the scene
                    // line prints.
                    output.WriteLine("scene " + Application.loadedLevel + " " + Application.loadedLevelName);
                    foreach (Host.Control control in Host.Drawn)
                    {
                        output.WriteLine("  " + control);
                    }
                    break;
                case "show" when words.Length >= 2:
                    Show(argument, output);
                    break;
                case "prefs":
                    foreach (var key in Host.Prefs)
                    {
                        output.WriteLine("  " + key.Key + " = " + key.Value);
                    }
                    break;
                default:
                    output.WriteLine(Usage);
                    break;
            }
        }

        /// <summary>
        /// Clicks the centre of the control drawn last frame that shows the texture, style or text NAME,
        /// or whose button background is NAME, whose centre is on the screen, preferring a button or toggle,
        /// then runs the frame that takes the click.
        /// </summary>
        public static bool Click(string name, TextWriter output)
        {
            // OrderBy is stable, so matches keep their drawing order, with clickable kinds ahead
            // of boxes and labels. A box or label is chosen only when nothing else matches, though
            // Host.Draw never lets either kind take the click.
            Host.Control chosen = Host.Drawn
                .Where(c => (c.content == name || c.background == name || c.style == name) && OnScreen(c))
                .OrderBy(c => c.kind == "box" || c.kind == "label" ? 1 : 0)
                .FirstOrDefault();
            if (chosen == null)
            {
                output.WriteLine("nothing on the screen shows " + name);
                return false;
            }
            output.WriteLine("click " + name + " at " + chosen.rect.center);
            // The click is only queued; the Step after it runs the OnGUI pass that takes the click
            // and replaces Drawn.
            Host.Click(chosen.rect.center);
            Host.Step();
            return true;
        }

        /// <summary>A control with an area whose centre is on the screen.</summary>
        public static bool OnScreen(Host.Control control)
        {
            return control.rect.width > 0 && control.rect.height > 0
                && new Rect(0, 0, Screen.width, Screen.height).Contains(control.rect.center);
        }

        private static void Put(string name, float x, float y, TextWriter output)
        {
            GameObject moved = Host.Find(name);
            if (moved == null)
            {
                output.WriteLine("no object " + name);
                return;
            }
            moved.transform.position = new Vector3(x, y, moved.transform.position.z);
        }

        private static void Show(string name, TextWriter output)
        {
            GameObject shown = Host.Find(name);
            if (shown == null)
            {
                output.WriteLine("no object " + name);
                return;
            }
            output.WriteLine(shown.name + " tag " + shown.tag + " active " + shown.active + " position " + shown.transform.position
                + " scale " + shown.transform.localScale + (shown.renderer != null ? " renderer " + (shown.renderer.enabled ? "on" : "off") : ""));
            foreach (Component part in Host.ComponentsOf(shown))
            {
                output.WriteLine("  " + part.GetType().Name);
                foreach (FieldInfo field in part.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                {
                    output.WriteLine("    " + field.Name + " = " + Describe(field.GetValue(part)));
                }
            }
        }

        private static string Describe(object value)
        {
            // A string is an IEnumerable of chars, so it is excluded here and prints whole. Other
            // collections print their elements in brackets, recursing into nested ones, so a list
            // of 1 and 2 prints "[1, 2]".
            if (value is IEnumerable && !(value is string))
            {
                return "[" + string.Join(", ", ((IEnumerable)value).Cast<object>().Select(Describe)) + "]";
            }
            return value == null ? "null" : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private static float Number(string text)
        {
            return float.Parse(text, CultureInfo.InvariantCulture);
        }
    }
}
