// Stand-in for the Unity engine's player loop (no registry serves Unity): scenes the host registers,
// frames of a fixed 1/60 s step, coroutines, and the input the host gives for one frame.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        /// <summary>
        /// Each frame advances this fixed 1/60 s, times timeScale, whatever real time passes,
        /// unlike Unity, where deltaTime is the measured frame time.
        /// </summary>
        public const float step = 1f / 60;
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly List<Routine> routines = new List<Routine>();
        internal static int? levelToLoad;

        class Routine
        {
            public IEnumerator body;
            public double resumeAt;
        }

        public static void RegisterScene(int index, Action build)
        {
            scenes[index] = build;
        }

        // Starts the app afresh: time from 0 at normal speed, in this scene.
        public static void Boot(int index)
        {
            Time.now = 0;
            Time.timeScale = 1;
            Load(index);
        }

        /// <summary>
        /// Drops every object and coroutine without calling OnDestroy, unlike Unity, which calls it
        /// on each behaviour of the scene it unloads.
        /// </summary>
        static void Load(int index)
        {
            GameObject.all.Clear();
            routines.Clear();
            levelToLoad = null;
            Application.loadedLevel = index;
            scenes[index]();
        }

        internal static void StartCoroutine(IEnumerator body)
        {
            Routine r = new Routine { body = body };
            if (Resume(r)) routines.Add(r);
        }

        static bool Resume(Routine r)
        {
            if (!r.body.MoveNext()) return false;
            r.resumeAt = Time.now + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
            return true;
        }

        static IEnumerable<MonoBehaviour> Behaviours(GameObject[] objects)
        {
            foreach (GameObject o in objects)
            {
                foreach (Component c in o.components)
                {
                    if (o.activeSelf && c is MonoBehaviour b && b.enabled) yield return b;
                }
            }
        }

        public static void Frame()
        {
            Time.deltaTime = step * Time.timeScale;
            Time.now += Time.deltaTime;
            GameObject[] objects = GameObject.all.ToArray();
            foreach (GameObject o in objects)
            {
                o.GetComponent<AudioSource>()?.Advance(step);
            }
            foreach (MonoBehaviour b in Behaviours(objects))
            {
                if (b.started) continue;
                b.started = true;
                b.Send("Start");
            }
            if (Input.mouseDown || Input.touchCount > 0)
            {
                Vector2 point = Input.touchCount > 0 ? Input.GetTouch(0).position : Input.mousePosition;
                RaycastHit[] hits = Physics.RaycastAll(Camera.main.ScreenPointToRay(point), float.PositiveInfinity);
                if (hits.Length > 0) hits[0].collider.gameObject.SendMessage("OnMouseDown");
            }
            foreach (MonoBehaviour b in Behaviours(objects))
            {
                if (b.started) b.Send("Update");
            }
            foreach (Routine r in routines.ToArray())
            {
                if (Time.now >= r.resumeAt && !Resume(r)) routines.Remove(r);
            }
            foreach (MonoBehaviour b in Behaviours(objects))
            {
                if (b.started) b.Send("OnGUI");
            }
            Input.mouseDown = false;
            Input.touches = new Touch[0];
            Input.keys.Clear();
            if (levelToLoad is int level) Load(level);
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / step); i > 0; i--) Frame();
        }

        public static void Press(Vector2 point)
        {
            Input.mouseDown = true;
            Input.mousePosition = new Vector3(point.x, point.y, 0);
            Frame();
        }

        public static void BeginTouch(Vector2 point)
        {
            Input.touches = new[] { new Touch { position = point, phase = TouchPhase.Began } };
            Frame();
        }

        public static void PressKey(string name)
        {
            Input.keys.Add(name);
            Frame();
        }
    }
}
