// Plain stand-in for the Unity engine (see Objets.cs): input, cursor, application, scenes, and the
// Host class that plays the engine's part for a host program.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Input
    {
        public static bool GetKey(string name)
        {
            return Host.heldKeys.Contains(name);
        }

        /// <summary>True during the one frame that follows the key's release.</summary>
        public static bool GetKeyUp(string name)
        {
            return Host.releasedKeys.Contains(name);
        }
    }

    public static class Cursor
    {
        /// <summary>Stand-in only: the texture last set, null for the system cursor.</summary>
        public static Texture2D texture { get; private set; }

        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode)
        {
            Cursor.texture = texture;
        }
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit()
        {
            quitting?.Invoke();
        }
    }

    /// <summary>
    /// Stand-in only: the engine's part, called by the host program. Frame runs one frame; HoldKey
    /// and ReleaseKey are the player's keys.
    /// </summary>
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        internal static readonly Dictionary<Object, double> pendingDestroys = new Dictionary<Object, double>();
        internal static readonly HashSet<string> heldKeys = new HashSet<string>();
        internal static HashSet<string> releasedKeys = new HashSet<string>();
        private static HashSet<string> nextReleasedKeys = new HashSet<string>();

        /// <summary>Seconds since the host started.</summary>
        public static double time { get; private set; }

        public static void HoldKey(string name)
        {
            heldKeys.Add(name);
        }

        /// <summary>Lets go of the key, held or not: GetKeyUp is true during the next frame.</summary>
        public static void ReleaseKey(string name)
        {
            heldKeys.Remove(name);
            nextReleasedKeys.Add(name);
        }

        /// <summary>
        /// Start on each script not started yet, Update on each script of a live, active object, the
        /// bubble animation, the destroys that are due; then time moves on by deltaTime.
        /// </summary>
        public static void Frame(float deltaTime = 0.02f)
        {
            releasedKeys = nextReleasedKeys;
            nextReleasedKeys = new HashSet<string>();
            foreach (MonoBehaviour script in scripts.ToArray())
            {
                if (script && script.gameObject.activeSelf && !script.started)
                {
                    script.started = true;
                    script.Call("Start", null);
                }
            }
            foreach (MonoBehaviour script in scripts.ToArray())
            {
                if (script && script.gameObject.activeSelf)
                {
                    script.Call("Update", null);
                }
            }
            foreach (GameObject obj in objects)
            {
                Animator animator = obj.GetComponent<Animator>();
                if (obj && animator && animator.parameters.TryGetValue("isBig", out bool isBig))
                {
                    float scale = isBig ? 15 : 1;
                    obj.transform.localScale = new Vector3(scale, scale, scale);
                }
            }
            double end = time + deltaTime;
            foreach (KeyValuePair<Object, double> pending in pendingDestroys.Where(p => p.Value <= end + 1e-9).ToArray())
            {
                pendingDestroys.Remove(pending.Key);
                if (pending.Key)
                {
                    pending.Key.DestroyNow();
                }
            }
            objects.RemoveAll(obj => !obj);
            scripts.RemoveAll(script => !script);
            releasedKeys.Clear();
            time = end;
        }

        internal static void Unload()
        {
            foreach (GameObject obj in objects)
            {
                obj.DestroyNow();
            }
            objects.Clear();
            scripts.Clear();
            pendingDestroys.Clear();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        private static string activeScene = "";

        /// <summary>A single-scene load: every object of the scene that was active is unloaded.</summary>
        public static void LoadScene(string sceneName)
        {
            Host.Unload();
            activeScene = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = activeScene };
        }
    }
}
