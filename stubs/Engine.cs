// Stand-in for the engine's host side (not the engine): starts a headless scene, runs its frames at
// 60 a second of game time and feeds it the mouse; written for the example and the tests.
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
            public object wait;
            public int frame;
        }

        internal static List<GameObject> objects = new List<GameObject>();
        static List<Routine> routines = new List<Routine>();
        static List<GameObject> doomed = new List<GameObject>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        internal static bool loaded;
        internal static float time;
        static int frameCount;

        /// <summary>Every line that the stand-ins printed since Start.</summary>
        public static List<string> Lines = new List<string>();
        public static bool mouseHeld;
        public static Vector3 mousePosition;

        /// <summary>The objects of the scene that are active in the hierarchy.</summary>
        public static GameObject[] Active() => objects.Where(g => g.activeInHierarchy).ToArray();

        public static void Log(string line)
        {
            Lines.Add(line);
            Console.WriteLine(line);
        }

        static readonly Dictionary<FieldInfo, object> initial = new Dictionary<FieldInfo, object>();

        /// <summary>
        /// A fresh start of the program: every static field of the stand-ins and of the given game
        /// assemblies goes back to the value it had at the first start (collections anew and empty),
        /// then PlayerPrefs are read from dataPath.
        /// </summary>
        public static void Start(string dataPath, params Assembly[] game)
        {
            foreach (FieldInfo f in game.Append(typeof(Engine).Assembly).SelectMany(a => a.GetTypes())
                .Where(t => !t.Name.Contains('<') && !t.ContainsGenericParameters)
                .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                .Where(f => !f.IsLiteral && !f.IsInitOnly))
            {
                if (!initial.TryGetValue(f, out object v)) initial[f] = v = f.GetValue(null);
                f.SetValue(null, v == null || v is string || v is Array || v.GetType().IsValueType ? v : Activator.CreateInstance(v.GetType()));
            }
            Directory.CreateDirectory(dataPath);
            Application.persistentDataPath = dataPath;
            PlayerPrefs.Load();
        }

        /// <summary>Takes an object out of the scene so that it serves only as an original for Instantiate.</summary>
        public static GameObject Prefab(GameObject go)
        {
            go.inScene = false;
            objects.Remove(go);
            foreach (Transform child in go.transform) Prefab(child.gameObject);
            return go;
        }

        /// <summary>The scene is built: Awake and OnEnable run for what is active.</summary>
        public static void Load()
        {
            loaded = true;
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && go.activeSelf) Activate(go, true);
        }

        /// <summary>
        /// Every frame is exactly 1/60 s of game time, unlike Unity, where deltaTime follows real
        /// frame time. Here Start, then Update, then trigger enters, then coroutines run in that
        /// order, while Unity sends trigger messages in its physics step before Update.
        /// </summary>
        public static void Frame()
        {
            frameCount++;
            Input.Next(mouseHeld);
            Time.deltaTime = Time.timeScale / 60f;
            time += 1 / 60f;
            foreach (MonoBehaviour mb in Live())
                if (!mb.started && Alive(mb))
                {
                    mb.started = true;
                    Send(mb, "Start");
                }
            foreach (MonoBehaviour mb in Live())
                if (mb.started && Alive(mb)) Send(mb, "Update");
            Triggers();
            Resume(false);
            Resume(true);
            foreach (GameObject go in doomed.ToArray()) Remove(go);
            doomed.Clear();
        }

        static List<MonoBehaviour> Live() => objects.Where(g => g.activeInHierarchy)
            .SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(m => m.enabled).ToList();

        static bool Alive(MonoBehaviour mb) => mb.enabled && mb.gameObject.activeInHierarchy && !mb.gameObject.destroyed;

        internal static void Send(MonoBehaviour mb, string message, params object[] args)
        {
            MethodInfo m = mb.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null) m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
        }

        internal static void Activate(GameObject go, bool on)
        {
            if (!loaded || !go.inScene) return;
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (on) Wake(mb);
                else if (mb.enabled) Send(mb, "OnDisable");
            }
            foreach (Transform child in go.transform)
                if (child.gameObject.activeSelf) Activate(child.gameObject, on);
        }

        internal static void Wake(MonoBehaviour mb)
        {
            if (!mb.awake)
            {
                mb.awake = true;
                Send(mb, "Awake");
            }
            if (mb.enabled) Send(mb, "OnEnable");
        }

        internal static void Destroy(GameObject go) => doomed.Add(go);

        static void Remove(GameObject go)
        {
            if (go.destroyed) return;
            if (go.activeInHierarchy) Activate(go, false);
            go.transform.SetParent(null, false);
            Forget(go);
        }

        static void Forget(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            foreach (Transform child in go.transform) Forget(child.gameObject);
        }

        /// <summary>
        /// Unlike Unity, any two overlapping colliders on different objects trigger, with no
        /// Rigidbody2D or isTrigger needed. They are unrotated, unscaled boxes, and only
        /// OnTriggerEnter2D is sent, never Stay or Exit.
        /// </summary>
        static void Triggers()
        {
            List<Collider2D> all = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider2D>()).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider2D a = all[i], b = all[j];
                    Vector3 p = a.transform.position, q = b.transform.position;
                    if (a.gameObject == b.gameObject || Math.Abs(p.x - q.x) * 2 >= a.size.x + b.size.x
                        || Math.Abs(p.y - q.y) * 2 >= a.size.y + b.size.y) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    Enter(a, b);
                    Enter(b, a);
                }
            touching = now;
        }

        static void Enter(Collider2D self, Collider2D other)
        {
            foreach (MonoBehaviour mb in self.gameObject.components.OfType<MonoBehaviour>().ToArray())
                Send(mb, "OnTriggerEnter2D", other);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body };
            if (Step(r)) routines.Add(r);
        }

        static bool Step(Routine r)
        {
            if (!r.body.MoveNext()) return false;
            r.wait = r.body.Current;
            r.frame = frameCount;
            return true;
        }

        static void Resume(bool endOfFrame)
        {
            foreach (Routine r in routines.ToArray())
            {
                if (!r.owner.gameObject.activeInHierarchy || r.owner.gameObject.destroyed)
                {
                    routines.Remove(r);
                    continue;
                }
                if (r.wait is WaitForEndOfFrame != endOfFrame || !endOfFrame && r.frame == frameCount) continue;
                if (r.wait is WaitForSeconds w && (w.seconds -= Time.deltaTime) > 1e-4f) continue;
                if (!Step(r)) routines.Remove(r);
            }
        }
    }
}
