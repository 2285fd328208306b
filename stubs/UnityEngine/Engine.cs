// Stand-in for Unity's player loop, not the engine: the host builds a scene of GameObjects with
// their scripts, sets the input, and runs frames. Messages reach the scripts by reflection, as in
// Unity: Awake and OnEnable when an object first becomes active (after the host has set the
// public fields), OnEnable again on each reactivation, Start once before the first Update, then
// Update each frame; a Start that returns IEnumerator runs as a coroutine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static GameObject mouseDownOn;
        internal static bool mouseWasHeld;

        private class Coroutine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float resumeAt;
        }

        // Empties the scene and puts the engine's state back as a new run has it.
        public static void Reset()
        {
            objects.Clear();
            coroutines.Clear();
            mouseDownOn = null;
            mouseWasHeld = false;
            Input.touches = new Touch[0];
            Input.keyDown = KeyCode.None;
            Input.mouseHeld = false;
            Application.platform = RuntimePlatform.LinuxPlayer;
            Application.loadedLevel = 0;
            Application.openedURL = null;
            Application.quitRequested = false;
            Screen.width = 1280;
            Screen.height = 720;
            Time.time = 0;
        }

        // Runs one frame of the given length; Time.time is the time at its start.
        public static void Frame(float deltaTime = 0.02f)
        {
            Time.deltaTime = deltaTime;
            foreach (var b in Behaviours())
                if (!b.awoken)
                    Wake(b);
            foreach (var b in Behaviours())
                if (!b.started && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            if (Input.mouseHeld && !mouseWasHeld)
                mouseDownOn = Physics2D.OverlapPoint(new Vector2(Input.mousePosition.x, Input.mousePosition.y))?.gameObject;
            if (!Input.mouseHeld && mouseWasHeld && mouseDownOn)
                mouseDownOn.SendMessage("OnMouseUp");
            foreach (var b in Behaviours())
                if (b.started && b.gameObject.activeInHierarchy)
                    Call(b, "Update");
            mouseWasHeld = Input.mouseHeld;
            foreach (var c in coroutines.ToArray())
                if (c.owner.gameObject.activeInHierarchy && Time.time >= c.resumeAt)
                    Step(c);
            Time.time += deltaTime;
            Input.touches = new Touch[0];
            Input.keyDown = KeyCode.None;
        }

        private static MonoBehaviour[] Behaviours()
        {
            return objects.Where(o => o.active).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
        }

        private static void Wake(MonoBehaviour b)
        {
            b.awoken = true;
            Call(b, "Awake");
            Call(b, "OnEnable");
        }

        internal static void Enable(GameObject o)
        {
            foreach (var b in o.components.OfType<MonoBehaviour>().ToArray())
                if (b.awoken)
                    Call(b, "OnEnable");
                else
                    Wake(b);
        }

        internal static void Call(Component target, string methodName)
        {
            var method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (method == null)
                return;
            if (method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null) is IEnumerator steps)
                Step(new Coroutine { owner = (MonoBehaviour)target, steps = steps });
        }

        // Runs a coroutine to its next yield; a WaitForSeconds holds it until that much time has passed.
        private static void Step(Coroutine c)
        {
            coroutines.Remove(c);
            if (!c.steps.MoveNext())
                return;
            c.resumeAt = Time.time + (c.steps.Current is WaitForSeconds wait ? wait.seconds : 0);
            coroutines.Add(c);
        }
    }
}
