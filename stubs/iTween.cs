// Stand-in for the iTween tweening add-on, written from the game's calls: Hash, ValueTo, MoveTo,
// ScaleTo, ColorTo, FadeTo and PutOnPath, with the arguments the scripts pass. Each tween runs on
// its target object alongside any others and is stepped by the player loop (Host) every frame.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween
{
    private enum Kind
    {
        Value,
        Move,
        Scale,
        Color,
        Fade
    }

    private static readonly List<iTween> running = new List<iTween>();

    private readonly GameObject target;
    private readonly Kind kind;
    private readonly Hashtable args;
    private readonly Func<float, float> ease;
    private readonly float delay;
    private readonly float duration;
    private readonly bool pingPong;
    private readonly bool unscaled;
    private readonly bool rectValue;
    private float[] from;
    private float[] to;
    private float waited;
    private float elapsed;
    private bool moving;
    private bool looped;

    private iTween(GameObject target, Kind kind, Hashtable args)
    {
        this.target = target;
        this.kind = kind;
        this.args = args;
        ease = Ease(args.Contains("easetype") ? args["easetype"].ToString() : "easeOutExpo");
        delay = Number(args, "delay", 0f);
        // Only "time" sets the length here. iTween's "speed", which can replace it, is ignored.
        duration = Number(args, "time", 1f);
        // Only pingPong loops here. iTween's "loop" type, which restarts from the beginning, is
        // treated like "none".
        pingPong = args.Contains("looptype") && string.Equals(args["looptype"].ToString(), "pingPong", StringComparison.OrdinalIgnoreCase);
        unscaled = args.Contains("ignoretimescale") && (bool)args["ignoretimescale"];
        if (kind == Kind.Value)
        {
            rectValue = args["from"] is Rect;
            from = Components(args["from"]);
            to = Components(args["to"]);
        }
    }

    /// <summary>Pairs of name and value into a table whose names ignore case.</summary>
    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    /// <summary>Sends each frame's value between "from" and "to" (float or Rect) to "onupdate".</summary>
    public static void ValueTo(GameObject target, Hashtable args)
    {
        Launch(target, Kind.Value, args);
    }

    /// <summary>Moves to "position", or along "x", "y" or "z" alone.</summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        Launch(target, Kind.Move, args);
    }

    /// <summary>Scales to "scale".</summary>
    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Launch(target, Kind.Scale, args);
    }

    /// <summary>Takes the alpha of the renderer's material colour to "a".</summary>
    public static void ColorTo(GameObject target, Hashtable args)
    {
        Launch(target, Kind.Color, args);
    }

    /// <summary>Takes the alpha of the renderer's material colour to "alpha".</summary>
    public static void FadeTo(GameObject target, Hashtable args)
    {
        Launch(target, Kind.Fade, args);
    }

    /// <summary>Places the object at that fraction (0 to 1) of the path's length.</summary>
    public static void PutOnPath(GameObject target, Vector3[] path, float percent)
    {
        float total = 0f;
        for (int i = 1; i < path.Length; i++)
        {
            total += Vector3.Distance(path[i - 1], path[i]);
        }
        // iTween runs a curved Catmull-Rom spline through the nodes, but this walks straight legs
        // by length. For example, nodes (0,0,0), (3,0,0) and (3,4,0) give a total of 7. Percent
        // 0.5 leaves 3.5, the first leg takes 3, and 0.5 along the second leg gives (3,0.5,0).
        float left = Mathf.Clamp01(percent) * total;
        for (int i = 1; i < path.Length; i++)
        {
            float leg = Vector3.Distance(path[i - 1], path[i]);
            if (left <= leg && leg > 0f)
            {
                target.transform.position = path[i - 1] + (path[i] - path[i - 1]) * (left / leg);
                return;
            }
            left -= leg;
        }
        target.transform.position = path[path.Length - 1];
    }

    private static void Launch(GameObject target, Kind kind, Hashtable args)
    {
        // Each launch runs beside earlier ones. iTween itself replaces a running tween of the same
        // kind on the object, which this stub does not.
        running.Add(new iTween(target, kind, args));
    }

    /// <summary>Advances every tween by this frame's time, or by real time for "ignoretimescale".</summary>
    internal static void Step()
    {
        foreach (iTween tween in running.ToArray())
        {
            if (tween.target.destroyed)
            {
                running.Remove(tween);
            }
            else if (tween.Advance(tween.unscaled ? Host.FrameTime : Time.deltaTime))
            {
                running.Remove(tween);
            }
        }
    }

    internal static void Clear()
    {
        running.Clear();
    }

    /// <summary>True once the tween has ended.</summary>
    private bool Advance(float step)
    {
        if (!moving)
        {
            waited += step;
            if (waited < delay)
            {
                return false;
            }
            moving = true;
            elapsed = waited - delay;
            if (!looped)
            {
                Callback("onstart", "onstartparams", null);
            }
            if (from == null)
            {
                from = Current();
                to = Goal();
            }
        }
        else
        {
            elapsed += step;
        }
        float progress = duration <= 0f ? 1f : Math.Min(1f, elapsed / duration);
        float[] value = new float[from.Length];
        float curve = ease(progress);
        for (int i = 0; i < value.Length; i++)
        {
            value[i] = from[i] + (to[i] - from[i]) * curve;
        }
        Apply(value);
        if (progress < 1f)
        {
            return false;
        }
        if (pingPong)
        {
            float[] swap = from;
            from = to;
            to = swap;
            moving = false;
            looped = true;
            waited = 0f;
        }
        Callback("oncomplete", "oncompleteparams", null);
        return !pingPong;
    }

    private void Apply(float[] value)
    {
        switch (kind)
        {
            case Kind.Value:
                object sent = rectValue ? new Rect(value[0], value[1], value[2], value[3]) : value[0];
                Callback("onupdate", null, sent);
                return;
            case Kind.Move:
                // This always sets the world position. iTween's "islocal" option is ignored here.
                target.transform.position = new Vector3(value[0], value[1], value[2]);
                break;
            case Kind.Scale:
                target.transform.localScale = new Vector3(value[0], value[1], value[2]);
                break;
            default:
                Color color = target.renderer.material.color;
                color.a = value[0];
                target.renderer.material.color = color;
                break;
        }
        Callback("onupdate", "onupdateparams", null);
    }

    /// <summary>What the tween changes, as it is when the tween starts.</summary>
    private float[] Current()
    {
        switch (kind)
        {
            case Kind.Move:
                return Components(target.transform.position);
            case Kind.Scale:
                return Components(target.transform.localScale);
            default:
                return new[] { target.renderer.material.color.a };
        }
    }

    private float[] Goal()
    {
        float[] goal = Current();
        switch (kind)
        {
            case Kind.Move:
                if (args.Contains("position"))
                {
                    return Components(args["position"]);
                }
                string[] axes = { "x", "y", "z" };
                for (int i = 0; i < 3; i++)
                {
                    goal[i] = Number(args, axes[i], goal[i]);
                }
                return goal;
            case Kind.Scale:
                return Components(args["scale"]);
            // iTween's ColorTo also tweens red, green and blue and accepts a whole "color", but
            // here only "a" is read.
            case Kind.Color:
                return new[] { Number(args, "a", goal[0]) };
            default:
                return new[] { Number(args, "alpha", goal[0]) };
        }
    }

    /// <summary>Sends the callback named under key to its target (key + "target", else the tween's object).</summary>
    private void Callback(string key, string parametersKey, object value)
    {
        if (!args.Contains(key))
        {
            return;
        }
        GameObject receiver = args.Contains(key + "target") ? (GameObject)args[key + "target"] : target;
        if (receiver.destroyed)
        {
            return;
        }
        object sent = value ?? (parametersKey != null && args.Contains(parametersKey) ? args[parametersKey] : null);
        if (sent == null)
        {
            receiver.SendMessage(args[key].ToString());
        }
        else
        {
            receiver.SendMessage(args[key].ToString(), sent);
        }
    }

    private static float Number(Hashtable args, string key, float otherwise)
    {
        return args.Contains(key) ? Convert.ToSingle(args[key]) : otherwise;
    }

    private static float[] Components(object value)
    {
        if (value is Rect)
        {
            Rect rect = (Rect)value;
            return new[] { rect.x, rect.y, rect.width, rect.height };
        }
        if (value is Vector3)
        {
            Vector3 vector = (Vector3)value;
            return new[] { vector.x, vector.y, vector.z };
        }
        return new[] { Convert.ToSingle(value) };
    }

    /// <summary>The curve of each ease name, from 0 at the start to 1 at the end.</summary>
    private static Func<float, float> Ease(string name)
    {
        switch (name)
        {
            case "linear": return v => v;
            // This damped cosine is not iTween's own spring formula, so its overshoot differs from
            // iTween's.
            case "spring": return v => 1f - (1f - v) * (float)Math.Exp(-5f * v) * (float)Math.Cos(4.5f * Math.PI * v);
            case "easeInQuad": return In(2);
            case "easeOutQuad": return Out(2);
            case "easeInOutQuad": return InOut(2);
            case "easeInCubic": return In(3);
            case "easeOutCubic": return Out(3);
            case "easeInOutCubic": return InOut(3);
            case "easeInQuart": return In(4);
            case "easeOutQuart": return Out(4);
            case "easeInOutQuart": return InOut(4);
            case "easeInQuint": return In(5);
            case "easeOutQuint": return Out(5);
            case "easeInOutQuint": return InOut(5);
            case "easeInSine": return v => 1f - (float)Math.Cos(v * Math.PI / 2);
            case "easeOutSine": return v => (float)Math.Sin(v * Math.PI / 2);
            case "easeInOutSine": return v => (1f - (float)Math.Cos(v * Math.PI)) / 2f;
            case "easeInExpo": return v => v <= 0f ? 0f : (float)Math.Pow(2, 10 * v - 10);
            case "easeOutExpo": return v => v >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * v);
            case "easeInOutExpo": return Mirror(v => v <= 0f ? 0f : (float)Math.Pow(2, 10 * v - 10));
            case "easeInCirc": return Circle;
            case "easeOutCirc": return Reverse(Circle);
            case "easeInOutCirc": return Mirror(Circle);
            case "easeInBounce": return Reverse(Bounce);
            case "easeOutBounce": return Bounce;
            case "easeInOutBounce": return Mirror(Reverse(Bounce));
            case "easeInBack": return Back;
            case "easeOutBack": return Reverse(Back);
            case "easeInOutBack": return Mirror(Back);
            case "easeInElastic": return Elastic;
            case "easeOutElastic": return Reverse(Elastic);
            case "easeInOutElastic": return Mirror(Elastic);
            // Names are matched case-sensitively and any other name throws, so iTween's "punch"
            // ease is refused here.
            default: throw new ArgumentException("Unknown ease " + name);
        }
    }

    private static Func<float, float> In(int power)
    {
        return v => (float)Math.Pow(v, power);
    }

    private static Func<float, float> Out(int power)
    {
        return Reverse(In(power));
    }

    private static Func<float, float> InOut(int power)
    {
        return Mirror(In(power));
    }

    /// <summary>The ease-out twin of an ease-in curve.</summary>
    private static Func<float, float> Reverse(Func<float, float> easeIn)
    {
        return v => 1f - easeIn(1f - v);
    }

    /// <summary>An ease-in curve on the first half and its ease-out twin on the second.</summary>
    private static Func<float, float> Mirror(Func<float, float> easeIn)
    {
        return v => v < 0.5f ? easeIn(2f * v) / 2f : 1f - easeIn(2f - 2f * v) / 2f;
    }

    private static float Circle(float v)
    {
        return 1f - (float)Math.Sqrt(Math.Max(0f, 1f - v * v));
    }

    private static float Back(float v)
    {
        const float overshoot = 1.70158f;
        return v * v * ((overshoot + 1f) * v - overshoot);
    }

    private static float Elastic(float v)
    {
        if (v <= 0f || v >= 1f)
        {
            return v <= 0f ? 0f : 1f;
        }
        return -(float)(Math.Pow(2, 10 * v - 10) * Math.Sin((v * 10 - 10.75) * (2 * Math.PI / 3)));
    }

    /// <summary>Falls to 1 and bounces three times, each bounce lower.</summary>
    private static float Bounce(float v)
    {
        const float strength = 7.5625f;
        const float span = 2.75f;
        if (v < 1f / span)
        {
            return strength * v * v;
        }
        if (v < 2f / span)
        {
            v -= 1.5f / span;
            return strength * v * v + 0.75f;
        }
        if (v < 2.5f / span)
        {
            v -= 2.25f / span;
            return strength * v * v + 0.9375f;
        }
        v -= 2.625f / span;
        return strength * v * v + 0.984375f;
    }
}

/// <summary>Stand-in for the iTween add-on's path component: a named list of nodes in the scene.</summary>
public class iTweenPath : MonoBehaviour
{
    public string pathName = string.Empty;
    public List<Vector3> nodes = new List<Vector3>();

    /// <summary>The nodes of the scene's path with that name, or null.</summary>
    public static Vector3[] GetPath(string requestedName)
    {
        foreach (GameObject candidate in Host.SceneObjects())
        {
            iTweenPath path = candidate.GetComponent<iTweenPath>();
            if (path != null && path.pathName == requestedName)
            {
                return path.nodes.ToArray();
            }
        }
        return null;
    }
}
