// Stand-in for iTween: MoveTo along a path, ColorTo, PunchPosition, ShakeScale and Stop, run on Engine.OnFrame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class iTween
{
    public enum LoopType
    {
        none,
        loop,
        pingPong
    }

    public enum EaseType
    {
        linear
    }

    private static readonly List<iTween> _running = new List<iTween>();

    private GameObject _target;
    private Hashtable _args;
    private Action<float> _apply;
    private float _time;
    private float _elapsed;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        args = Clean(args);
        // Only a "path" of points is followed; a "position" or x/y/z target, which iTween's MoveTo
        // also accepts, is not read here.
        Vector3[] path = (Vector3[])args["path"];
        bool orient = args["orienttopath"] is bool b && b;
        Transform transform = target.transform;
        Launch(target, args, p =>
        {
            float s = p * (path.Length - 1);
            int i = Math.Min((int)s, path.Length - 2);
            transform.position = Vector3.Lerp(path[i], path[i + 1], s - i);
            if (orient && p < 1)
            {
                transform.LookAt(path[i + 1]);
            }
        });
    }

    public static void ColorTo(GameObject target, Hashtable args)
    {
        args = Clean(args);
        Color to = (Color)args["color"];
        Renderer[] renderers = target.GetComponentsInChildren<Renderer>();
        Color[] from = Array.ConvertAll(renderers, r => r.material.color);
        Launch(target, args, p =>
        {
            for (int i = 0; i < renderers.Length; i++)
            {
                renderers[i].material.color = Color.Lerp(from[i], to, p);
            }
        });
    }

    // A punch or a shake swings around where the object is and ends back there.
    public static void PunchPosition(GameObject target, Hashtable args)
    {
        args = Clean(args);
        Vector3 amount = new Vector3(Get(args, "x"), Get(args, "y"), Get(args, "z"));
        Transform transform = target.transform;
        Vector3 from = transform.localPosition;
        Launch(target, args, p => transform.localPosition = from + amount * Swing(p));
    }

    public static void ShakeScale(GameObject target, Vector3 amount, float time)
    {
        Transform transform = target.transform;
        Vector3 from = transform.localScale;
        Launch(target, Hash("time", time), p => transform.localScale = from + amount * Swing(p));
    }

    public static void Stop(GameObject target)
    {
        _running.RemoveAll(t => t._target == target);
    }

    private static float Swing(float p)
    {
        return (float)Math.Sin(p * Math.PI * 4) * (1 - p);
    }

    private static float Get(Hashtable args, string key)
    {
        return args[key] == null ? 0 : Convert.ToSingle(args[key]);
    }

    // iTween reads its arguments' names in any case.
    private static Hashtable Clean(Hashtable args)
    {
        Hashtable table = new Hashtable();
        foreach (DictionaryEntry entry in args)
        {
            table[entry.Key.ToString().ToLower()] = entry.Value;
        }
        return table;
    }

    private static void Launch(GameObject target, Hashtable args, Action<float> apply)
    {
        iTween tween = new iTween();
        tween._target = target;
        tween._args = args;
        tween._apply = apply;
        // Tweens start at once and move linearly: "delay" and "easetype" are not read, though
        // iTween honours a delay and eases with easeOutExpo by default.
        tween._time = args["time"] == null ? 1 : Get(args, "time");
        _running.Add(tween);
        Engine.OnFrame -= Tick;
        Engine.OnFrame += Tick;
    }

    private static void Tick()
    {
        foreach (iTween tween in _running.ToArray())
        {
            if (_running.Contains(tween))
            {
                tween.Step(Time.deltaTime);
            }
        }
    }

    private void Step(float deltaTime)
    {
        if (!_target)
        {
            _running.Remove(this);
            return;
        }
        _elapsed += deltaTime;
        float p = _time > 0 ? _elapsed / _time : 1;
        object loop = _args["looptype"];
        if (loop is LoopType.loop)
        {
            _apply(p % 1);
        }
        else if (loop is LoopType.pingPong)
        {
            _apply(1 - Math.Abs(p % 2 - 1));
        }
        else if (p < 1)
        {
            _apply(p);
        }
        else
        {
            _running.Remove(this);
            _apply(1);
            Complete();
        }
    }

    // Calls the "oncomplete" method by name on "oncompletetarget" (else the tweened object), as SendMessage does.
    private void Complete()
    {
        string method = _args["oncomplete"] as string;
        GameObject to = _args["oncompletetarget"] as GameObject ?? _target;
        if (method == null || !to)
        {
            return;
        }
        foreach (MonoBehaviour behaviour in to.GetComponents<MonoBehaviour>())
        {
            MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (info != null)
            {
                info.Invoke(behaviour, info.GetParameters().Length == 0 ? null : new object[] { _args["oncompleteparams"] });
            }
        }
    }
}
