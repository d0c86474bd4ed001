// Stand-in for the Unity engine's loop, for the example and the tests, which do the engine's part:
// they build a level, step frames with Step and report contacts with SendMessage.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Engine
{
    internal static readonly List<GameObject> objects = new List<GameObject>();
    internal static readonly List<(MonoBehaviour target, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
    static readonly List<(IEnumerator routine, float until)> routines = new List<(IEnumerator, float)>();
    static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

    // One frame: Start for behaviours not yet started, FixedUpdate, Update, then the Invoke
    // calls and coroutines that are due once the time has advanced.
    public static void Step(float seconds)
    {
        Time.deltaTime = seconds;
        foreach (MonoBehaviour b in Behaviours().Where(started.Add).ToList()) Call(b, "Start");
        foreach (MonoBehaviour b in Behaviours()) Call(b, "FixedUpdate");
        foreach (MonoBehaviour b in Behaviours()) Call(b, "Update");
        Time.timeSinceLevelLoad += seconds;
        foreach (var i in invokes.Where(i => i.time <= Time.timeSinceLevelLoad).ToList())
        {
            invokes.Remove(i);
            Call(i.target, i.method);
        }
        foreach (var r in routines.Where(r => r.until <= Time.timeSinceLevelLoad).ToList())
        {
            routines.Remove(r);
            Run(r.routine);
        }
    }

    // Drops every object, as loading a new level does.
    public static void Clear()
    {
        objects.Clear();
        invokes.Clear();
        routines.Clear();
        started.Clear();
        Time.timeSinceLevelLoad = 0;
        Time.deltaTime = 0;
    }

    static List<MonoBehaviour> Behaviours()
    {
        return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
    }

    // Runs a coroutine to its next yield; WaitForSeconds holds it back, anything else a frame.
    internal static void Run(IEnumerator routine)
    {
        if (routine.MoveNext())
            routines.Add((routine, Time.timeSinceLevelLoad + (routine.Current is WaitForSeconds w ? w.seconds : 0)));
    }

    internal static void Call(object target, string method, object value = null)
    {
        MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        m?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
    }
}
