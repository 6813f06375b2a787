// Stand-in for the Unity engine's own side, which the game's scripts never call: it runs the frames
// (Start, Update, coroutines, OnGUI, then destroys, input and level loads at the end of the frame),
// takes the host's mouse, keys, GUI clicks and trigger contacts, and writes what the player would
// see or hear, one line each, to the host's writer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public double wake;
        }

        internal static List<GameObject> objects = new List<GameObject>();
        internal static double time;
        internal static float deltaTime;
        /// <summary>
        /// The screen is fixed at 1024 by 768 here, whereas Unity's Screen.width and height follow
        /// the real window.
        /// </summary>
        internal static int width = 1024, height = 768;
        internal static Vector3 mousePosition;
        internal static bool mouseUp;
        internal static string keyUp, pressed, pendingLevel;
        internal static bool quit;
        internal static string level;
        internal static List<string> drawn = new List<string>();

        static TextWriter output;
        static Action<string> buildLevel;
        static int frame;
        static List<string> drawing;
        static List<Routine> routines = new List<Routine>();
        static List<(Object target, double at)> destroys = new List<(Object, double)>();
        static List<(GameObject trigger, Collider other)> contacts = new List<(GameObject, Collider)>();

        /// <summary>Starts a new game: no objects, time 0, the cursor shown, the mouse at the centre.</summary>
        public static void Reset(TextWriter writer, Action<string> levelBuilder)
        {
            output = writer;
            buildLevel = levelBuilder;
            objects = new List<GameObject>();
            routines = new List<Routine>();
            destroys.Clear();
            contacts.Clear();
            drawn = new List<string>();
            time = deltaTime = frame = 0;
            mousePosition = new Vector3(width / 2f, height / 2f, 0);
            mouseUp = quit = false;
            keyUp = pressed = pendingLevel = level = null;
            Screen.showCursor = true;
            GUI.skin = null;
        }

        public static void ReleaseMouse(Vector3 position)
        {
            mousePosition = position;
            mouseUp = true;
        }

        public static void ReleaseKey(string name) { keyUp = name; }

        public static void ClickButton(string text) { pressed = text; }

        public static void Enter(GameObject trigger, Collider other) { contacts.Add((trigger, other)); }

        public static void Step(float seconds)
        {
            frame++;
            time += seconds;
            deltaTime = seconds;
            foreach (var (trigger, other) in contacts.Where(contact => contact.trigger.active).ToList())
                foreach (var script in Scripts(trigger))
                    Send(script, "OnTriggerEnter", other);
            contacts.Clear();
            foreach (var script in Scripts())
            {
                if (!Running(script))
                    continue;
                if (!script.started)
                {
                    script.started = true;
                    Send(script, "Start");
                }
                Send(script, "Update");
            }
            foreach (var routine in routines.ToList())
                if (routine.frame < frame && time >= routine.wake - 1e-6 && !Advance(routine))
                    routines.Remove(routine);
            drawing = new List<string>();
            // OnGUI runs once per frame here, after the coroutines. Unity may call it several
            // times a frame, once for each GUI event such as layout, repaint and input.
            foreach (var script in Scripts())
            {
                GUI.color = Color.white;
                if (Running(script))
                    Send(script, "OnGUI");
            }
            drawn = drawing;
            EndFrame();
        }

        static void EndFrame()
        {
            foreach (var due in destroys.Where(d => d.at <= time + 1e-6).ToList())
            {
                destroys.Remove(due);
                if (due.target.destroyed)
                    continue;
                if (due.target is GameObject gone)
                {
                    objects.Remove(gone);
                    gone.components.ForEach(c => c.destroyed = true);
                }
                else if (due.target is Component component)
                    component.gameObject.components.Remove(component);
                due.target.destroyed = true;
                Write("destroy", due.target.name);
            }
            mouseUp = false;
            keyUp = pressed = null;
            if (pendingLevel == null)
                return;
            level = pendingLevel;
            pendingLevel = null;
            objects.ForEach(o => { o.destroyed = true; o.components.ForEach(c => c.destroyed = true); });
            objects.Clear();
            routines.Clear();
            destroys.Clear();
            Write("level", level);
            buildLevel(level);
            foreach (var script in Scripts())
                Send(script, "OnLevelWasLoaded");
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            if (Advance(routine))
                routines.Add(routine);
            return new Coroutine();
        }

        // Runs the coroutine to its next yield; false once it has ended or its object is gone.
        static bool Advance(Routine routine)
        {
            if (routine.owner.destroyed || !Catch(routine.body.MoveNext))
                return false;
            routine.frame = frame;
            // Unity waits for a yielded Coroutine to finish. Here anything but a WaitForSeconds, a
            // Coroutine included, resumes on the next frame.
            routine.wake = routine.body.Current is WaitForSeconds wait ? time + wait.seconds : 0;
            return true;
        }

        internal static void Destroy(Object target, float delay) { destroys.Add((target, time + delay)); }

        internal static void Draw(string what) { drawing?.Add(what); }

        internal static void Write(string kind, string text)
        {
            output?.WriteLine(FormattableString.Invariant($"{time:0.00} [{kind}]") + (text == null ? "" : " " + text));
        }

        static bool Running(MonoBehaviour script) { return script.enabled && script.gameObject.active && !script.destroyed; }

        static List<MonoBehaviour> Scripts(GameObject only = null)
        {
            return (only == null ? objects.Where(o => o.active) : new[] { only })
                .SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        // Sends a message the way the engine does: by name, public or not, with no parameter or with
        // the one given; one that returns IEnumerator is started as a coroutine.
        static void Send(MonoBehaviour script, string message, object argument = null)
        {
            var method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
                return;
            object[] arguments = method.GetParameters().Length == 1 ? new[] { argument } : null;
            object result = null;
            if (Catch(() => { result = method.Invoke(script, arguments); return true; }) && result is IEnumerator routine)
                script.StartCoroutine(routine);
        }

        // A script's exception is written and the game goes on, as in the engine.
        static bool Catch(Func<bool> run)
        {
            try
            {
                return run();
            }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null)
                    e = e.InnerException;
                Write("error", e.GetType().Name + ": " + e.Message);
                return false;
            }
        }
    }
}
