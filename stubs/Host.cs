// Stand-in for Unity's part as the host, which is not rebuilt: the scenes that the start registers,
// the objects of the loaded scene, and the frame loop that calls Start, Update and the due Invokes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        static readonly List<(string name, Action build)> scenes = new();
        internal static readonly List<GameObject> objects = new();
        internal static readonly List<(double due, MonoBehaviour target, string method)> invokes = new();
        internal static double clock;

        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        internal static void Load(int index)
        {
            EndScene();
            Application.loadedLevel = index;
            Application.loadedLevelName = scenes[index].name;
            scenes[index].build();
            StartNew();
        }

        // A name with no scene registered (an engine scene such as "Loading") is kept and printed.
        internal static void Load(string name)
        {
            int index = scenes.FindIndex(s => s.name == name);
            if (index >= 0)
            {
                Load(index);
                return;
            }
            EndScene();
            Application.loadedLevel = -1;
            Application.loadedLevelName = name;
            Console.WriteLine($"LoadLevel: \"{name}\" is an engine scene, not built here");
        }

        static void EndScene()
        {
            objects.ToList().ForEach(Object.Destroy);
            invokes.Clear();
        }

        // Plays that many seconds at 60 frames a second; game time runs at Time.timeScale.
        public static void Play(float seconds)
        {
            for (int frame = 0; frame < Math.Round(seconds * 60); frame++)
            {
                Time.deltaTime = Time.timeScale / 60f;
                clock += Time.deltaTime;
                StartNew();
                foreach (var behaviour in Live().Where(b => b))
                    Call(behaviour, "Update");
                while (invokes.Count > 0 && invokes.Min(i => i.due) <= clock)
                {
                    var next = invokes.MinBy(i => i.due);
                    invokes.Remove(next);
                    if (next.target)
                        Call(next.target, next.method);
                }
            }
        }

        static List<MonoBehaviour> Live() => objects.Where(o => o.activeSelf)
            .SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();

        // Start comes once, before a behaviour's first Update and before any event reaches the scene.
        static void StartNew()
        {
            foreach (var behaviour in Live().Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
        }

        // Unity calls its messages and Invoke targets by name, private ones too.
        internal static void Call(MonoBehaviour target, string methodName, params object[] args)
        {
            var method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null,
                method.GetParameters().Length == 0 ? null : args, null);
        }
    }
}
