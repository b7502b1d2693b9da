// Part of the Unity stand-in: Engine, the frame loop that plays Unity's part; the host and the tests drive the game through it.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// One frame is 1/30 s of unscaled time.
        /// </summary>
        public const float FrameTime = 1f / 30f;

        // The live GameObjects at the top of the tree.
        internal static readonly List<GameObject> roots = new List<GameObject>();

        private static readonly List<Object> pendingDestroys = new List<Object>();

        // Answers that the SDK stand-ins give on the next frame, as their services would, later.
        private static readonly List<Action> nextFrameCalls = new List<Action>();

        // Scaled time not yet taken by FixedUpdate steps.
        private static double fixedTimeLeft;

        internal static bool inFrame;

        /// <summary>
        /// One frame: time advances; the calls asked for on an earlier frame run; Start for behaviours that
        /// have not started; FixedUpdate for each fixed step due; Update; EngineTick of every component;
        /// LateUpdate; then the objects destroyed this frame go, a scene load asked for this frame happens,
        /// and the keys pressed for it are released.
        /// Objects created during the frame take part from the next one.
        /// </summary>
        public static void RunFrame()
        {
            inFrame = true;
            try
            {
                Time.Advance(FrameTime);
                Input.BeginFrame();
                var calls = nextFrameCalls.ToArray();
                nextFrameCalls.Clear();
                foreach (var call in calls)
                {
                    call();
                }
                var components = CollectActiveComponents();

                foreach (var component in components)
                {
                    StartIfDue(component);
                }
                fixedTimeLeft += Time.deltaTime;
                while (fixedTimeLeft >= Time.FixedDeltaTime)
                {
                    fixedTimeLeft -= Time.FixedDeltaTime;
                    Time.inFixedStep = true;
                    SendToBehaviours(components, "FixedUpdate");
                    Time.inFixedStep = false;
                }
                SendToBehaviours(components, "Update");
                foreach (var component in components)
                {
                    Tick(component);
                }
                SendToBehaviours(components, "LateUpdate");

                DestroyPending();
                SceneManager.LoadPendingScene();
            }
            finally
            {
                Input.EndFrame();
                inFrame = false;
            }
        }

        /// <summary>
        /// Runs frames until that many seconds of unscaled time have passed.
        /// </summary>
        public static void Run(float seconds)
        {
            int frameCount = (int)Math.Ceiling(seconds / FrameTime - 0.001);
            for (int i = 0; i < frameCount; i++)
            {
                RunFrame();
            }
        }

        /// <summary>
        /// Calls the method so named (public or private) on every MonoBehaviour of every active GameObject,
        /// e.g. OnApplicationPause(bool) and OnApplicationQuit().
        /// </summary>
        public static void Broadcast(string methodName, params object[] args)
        {
            foreach (var component in CollectActiveComponents())
            {
                if (component is MonoBehaviour && !component.isDestroyed)
                {
                    Messages.Send(component, methodName, args);
                }
            }
        }

        /// <summary>
        /// For tests: destroys every GameObject at once, forgets the scene builders, and resets Time
        /// (timeScale 1), Input and the PlayerPrefs read (read again from the file on next use).
        /// </summary>
        public static void Reset()
        {
            while (roots.Count > 0)
            {
                DestroyNow(roots[roots.Count - 1]);
            }
            pendingDestroys.Clear();
            nextFrameCalls.Clear();
            fixedTimeLeft = 0.0;
            inFrame = false;
            SceneManager.ResetScenes();
            Time.ResetClock();
            Input.ResetKeys();
            PlayerPrefs.ResetCache();
        }

        /// <summary>
        /// The components of every GameObject active in the hierarchy, parents before children.
        /// </summary>
        internal static List<Component> CollectActiveComponents()
        {
            var found = new List<Component>();
            foreach (var root in roots.ToArray())
            {
                CollectActiveComponents(root, found);
            }
            return found;
        }

        internal static void CallNextFrame(Action call)
        {
            nextFrameCalls.Add(call);
        }

        internal static void DestroyAtEndOfFrame(Object obj)
        {
            if (!pendingDestroys.Contains(obj))
            {
                pendingDestroys.Add(obj);
            }
        }

        /// <summary>
        /// Destroys every root GameObject not kept by DontDestroyOnLoad, at once.
        /// </summary>
        internal static void DestroyScene()
        {
            foreach (var root in roots.ToArray())
            {
                if (!root.keptOnLoad)
                {
                    DestroyNow(root);
                }
            }
        }

        private static void CollectActiveComponents(GameObject gameObject, List<Component> found)
        {
            if (!gameObject.activeInHierarchy)
            {
                return;
            }
            found.AddRange(gameObject.components);
            foreach (var child in gameObject.transform.children)
            {
                CollectActiveComponents(child.gameObject, found);
            }
        }

        private static void StartIfDue(Component component)
        {
            if (component is MonoBehaviour && component.enableSent && !component.started)
            {
                component.started = true;
                Messages.Send(component, "Start");
            }
        }

        /// <summary>
        /// The message to each behaviour still active and enabled, after its Start if that is due.
        /// </summary>
        private static void SendToBehaviours(List<Component> components, string methodName)
        {
            foreach (var component in components)
            {
                if (component is MonoBehaviour && component.enableSent)
                {
                    StartIfDue(component);
                    if (component.enableSent)
                    {
                        Messages.Send(component, methodName);
                    }
                }
            }
        }

        private static void Tick(Component component)
        {
            if (!component.enableSent)
            {
                return;
            }
            try
            {
                component.EngineTick(Time.deltaTime, Time.unscaledDeltaTime);
            }
            catch (Exception exception)
            {
                Debug.LogError(exception);
            }
        }

        private static void DestroyPending()
        {
            while (pendingDestroys.Count > 0)
            {
                var batch = pendingDestroys.ToArray();
                pendingDestroys.Clear();
                foreach (var obj in batch)
                {
                    DestroyNow(obj);
                }
            }
        }

        /// <summary>
        /// A GameObject: OnDisable/OnDestroy of its components, then its children, then it leaves the
        /// tree. A component: OnDisable/OnDestroy, then it leaves its GameObject. Anything else is
        /// only marked destroyed.
        /// </summary>
        private static void DestroyNow(Object obj)
        {
            if (obj.isDestroyed)
            {
                return;
            }
            var gameObject = obj as GameObject;
            var component = obj as Component;
            if (gameObject is not null)
            {
                foreach (var part in gameObject.components.ToArray())
                {
                    part.Teardown();
                }
                foreach (var child in gameObject.transform.children.ToArray())
                {
                    DestroyNow(child.gameObject);
                }
                gameObject.transform.Unlink();
                gameObject.isDestroyed = true;
            }
            else if (component is Transform)
            {
                Debug.LogError("Destroying the transform component is not allowed; destroy the GameObject.");
            }
            else if (component is not null)
            {
                component.Teardown();
                component.owner.components.Remove(component);
            }
            else
            {
                obj.isDestroyed = true;
            }
        }
    }
}
