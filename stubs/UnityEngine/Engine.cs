// A stand-in for the Unity engine: the engine's own part, which loads a scene and runs its frames.
// The host builds the scenes, registers them in scenes, calls Start once and then Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float frameTime = 0.02f;
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly List<Object> toDestroy = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static string sceneToLoad;
        static double time, physicsTime;
        static int frame;

        internal class Coroutine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public double resumeAt;
            public int frame;
        }

        // A new run: time, input and the quit request as at launch, then the scene.
        public static void Start(string scene)
        {
            Time.timeScale = 1f;
            Input.mousePosition = Vector3.zero;
            Input.leftButton = false;
            Application.quitRequested = false;
            Load(scene);
        }

        static void Load(string scene)
        {
            objects.ForEach(o => o.destroyed = true);
            objects.Clear();
            coroutines.Clear();
            toDestroy.Clear();
            Physics.overlaps.Clear();
            sceneToLoad = null;
            Time.timeSinceLevelLoad = 0f;
            scenes[scene]();
        }

        public static void Frame()
        {
            frame++;
            float step = frameTime * Time.timeScale;
            time += step;
            Time.timeSinceLevelLoad += step;
            SendAll("Start");
            for (physicsTime += step; physicsTime >= frameTime - 1e-7; physicsTime -= frameTime)
            {
                Time.deltaTime = frameTime;
                SendAll("FixedUpdate");
                Physics.Step();
            }
            Time.deltaTime = step;
            SendAll("Update");
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.owner.gameObject.destroyed) coroutines.Remove(c);
                else if (c.frame < frame && time >= c.resumeAt - 1e-6) Step(c);
            }
            foreach (GameObject obj in toDestroy.OfType<GameObject>().ToArray()) Remove(obj);
            toDestroy.Clear();
            Input.keyDown = KeyCode.None;
            if (sceneToLoad != null) Load(sceneToLoad);
        }

        // Start goes once to each enabled script on an active object; the other messages only to
        // scripts that have started.
        static void SendAll(string message)
        {
            foreach (MonoBehaviour script in objects.ToArray().SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray())
            {
                if (!script.enabled || !script.gameObject.activeInHierarchy || script.started != (message != "Start")) continue;
                script.started = true;
                Send(script, message);
            }
        }

        // Calls the script's own method of that name, if it has one; an exception is logged, as
        // Unity logs it, and the frame goes on.
        internal static void Send(Component script, string message, params object[] args)
        {
            MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null) Log(script.GetType().Name + "." + message, () => method.Invoke(script, args));
        }

        internal static void Log(string where, Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                e = e.InnerException ?? e;
                Console.Error.WriteLine(where + ": " + e.GetType().Name + ": " + e.Message);
            }
        }

        // Runs a coroutine to its next yield: a WaitForSeconds resumes it after that much scaled
        // time, anything else in the next frame.
        internal static void Step(Coroutine c)
        {
            coroutines.Remove(c);
            bool more = false;
            Log(c.owner.GetType().Name + " coroutine", () => more = c.routine.MoveNext());
            if (!more) return;
            c.resumeAt = time + (c.routine.Current is WaitForSeconds wait ? wait.seconds : 0f);
            c.frame = frame;
            coroutines.Add(c);
        }

        static void Remove(GameObject obj)
        {
            obj.destroyed = true;
            objects.Remove(obj);
            obj.transform.parent?.children.Remove(obj.transform);
            foreach (Transform child in obj.transform.children.ToArray()) Remove(child.gameObject);
        }

        internal static GameObject Copy(GameObject original, Transform parent)
        {
            var copy = new GameObject(original.name) { tag = original.tag, layer = original.layer };
            copy.SetActive(original.activeSelf);
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.rotation = original.transform.rotation;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component component in original.components.Skip(1)) copy.components.Add(component.Copy(copy));
            foreach (Transform child in original.transform.children) Copy(child.gameObject, copy.transform);
            return copy;
        }
    }
}
