// Stand-in for the Unity engine (UnityEngine): the host side that does the engine's part. It steps
// frames (Start, FixedUpdate with the bodies' physics, Update, coroutines, OnGUI, destruction; a script's
// exception is logged to stderr and the rest of the frame runs), feeds
// mouse, button and touch input, holds the Resources assets and clears everything between runs.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<(GameObject target, float at)> doomed = new List<(GameObject, float)>();
        static readonly List<Event> events = new List<Event>();
        static float fixedClock;

        public const float FrameTime = 1f / 60;

        /// <summary>One frame of the given real seconds, scaled by Time.timeScale.</summary>
        public static void Step(float seconds = FrameTime)
        {
            Time.frameCount++;
            Time.frameDelta = seconds * Time.timeScale;
            Time.time += Time.frameDelta;
            StartPending();
            for (fixedClock += Time.frameDelta; fixedClock >= Time.fixedDeltaTime - 1e-5f; fixedClock -= Time.fixedDeltaTime)
            {
                Time.inFixedStep = true;
                Each("FixedUpdate");
                foreach (var go in Running())
                {
                    go.GetComponent<Rigidbody>()?.Step(Time.fixedDeltaTime);
                    go.GetComponent<Rigidbody2D>()?.Step(Time.fixedDeltaTime);
                }
                Time.inFixedStep = false;
            }
            StartPending();
            Each("Update");
            foreach (var r in Scripts().SelectMany(b => b.routines).ToList())
                if (r.owner.routines.Contains(r) && r.owner.gameObject.Running && r.Ready)
                    r.Advance();
            foreach (var e in events.ToList())
            {
                Event.current = e;
                Each("OnGUI");
            }
            events.Clear();
            foreach (var d in doomed.Where(d => d.at <= Time.time).ToList())
            {
                doomed.Remove(d);
                if (d.target)
                    d.target.Kill();
            }
        }

        /// <summary>Frames of FrameTime for the given real seconds.</summary>
        public static void Run(float seconds)
        {
            for (int i = (int)System.Math.Round(seconds / FrameTime); i > 0; i--)
                Step();
        }

        static List<GameObject> Running() => scene.Where(g => g.Running).ToList();

        /// <summary>The scripts of the running objects, as they stand when a pass begins.</summary>
        static List<MonoBehaviour> Scripts() => Running().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        static void StartPending()
        {
            foreach (var b in Scripts())
                if (b.enabled && b.awoken && !b.started && b.gameObject.Running)
                {
                    b.started = true;
                    b.Run("Start");
                }
        }

        static void Each(string method)
        {
            foreach (var b in Scripts())
                if (b.enabled && b.started && b.gameObject.Running)
                    b.Run(method);
        }

        /// <summary>Presses the mouse at a screen point (y upward); queues OnGUI's MouseDown.</summary>
        public static void MouseDown(float x, float y)
        {
            MouseMove(x, y);
            Input.held = true;
            Input.pressedFrame = Time.frameCount + 1;
            Queue(EventType.MouseDown);
        }

        public static void MouseMove(float x, float y) => Input.mousePosition = new Vector3(x, y, 0);

        /// <summary>Releases the mouse at a screen point; queues OnGUI's MouseUp.</summary>
        public static void MouseUp(float x, float y)
        {
            MouseMove(x, y);
            Input.held = false;
            Queue(EventType.MouseUp);
        }

        static void Queue(EventType type) => events.Add(new Event
        {
            type = type,
            mousePosition = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)
        });

        /// <summary>The named button reads as pressed down during the next frame.</summary>
        public static void PressButton(string name) => Input.buttonFrames[name] = Time.frameCount + 1;

        public static void SetTouch(params Touch[] touches) => Input.touches = touches;

        /// <summary>Adds an asset under a Resources path; a GameObject becomes a prefab, out of the scene.</summary>
        public static void AddAsset(string path, Object asset)
        {
            if (asset is GameObject prefab)
                prefab.isAsset = true;
            Resources.assets[path] = asset;
        }

        /// <summary>Clears the scene, the assets, the time, the input, the keys sent and PlayerPrefs.</summary>
        public static void Reset()
        {
            foreach (var go in scene.ToList())
                go.Kill();
            doomed.Clear();
            events.Clear();
            Resources.assets.Clear();
            Time.time = Time.frameDelta = fixedClock = 0;
            Time.frameCount = 0;
            Time.timeScale = 1f;
            Input.held = false;
            Input.buttonFrames.Clear();
            Input.touches = new Touch[0];
            Input.mousePosition = Vector3.zero;
            WindowsInput.InputSimulator.KeysSent.Clear();
            PlayerPrefs.DeleteAll();
        }
    }
}
