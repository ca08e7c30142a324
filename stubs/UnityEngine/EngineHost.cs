// Stand-in for the Unity engine's player loop (not the engine). The host starts the engine, runs
// frames and registers the scenes, which are built in code rather than loaded from assets.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> pendingDestroys = new List<Object>();
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal static int? pendingScene;

        public static IReadOnlyList<GameObject> Objects { get { return objects; } }

        /// <summary>
        /// Destroys every object and puts time, scenes and the device values back as at launch.
        /// </summary>
        public static void Reset()
        {
            objects.ToList().ForEach(DestroyNow);
            pendingDestroys.Clear();
            scenes.Clear();
            pendingScene = null;
            Time.time = 0;
            Time.frameCount = 0;
            Application.targetFrameRate = -1;
            Application.platform = RuntimePlatform.WindowsEditor;
            Application.dataPath = System.IO.Path.GetFullPath("Assets");
            Application.persistentDataPath = System.IO.Path.GetFullPath("PersistentData");
            SystemInfo.deviceModel = "PC";
            Screen.width = 1080;
            Screen.height = 1920;
            Screen.safeArea = new Rect(0, 0, 1080, 1920);
            Input.touchCount = 0;
        }

        public static void RegisterScene(int buildIndex, Action build)
        {
            scenes[buildIndex] = build;
        }

        /// <summary>
        /// Runs the scripts' [RuntimeInitializeOnLoadMethod(BeforeSceneLoad)] methods, then loads scene 0.
        /// </summary>
        public static void Start(params Assembly[] scripts)
        {
            foreach (MethodInfo method in scripts.SelectMany(a => a.GetTypes()).SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
            {
                RuntimeInitializeOnLoadMethodAttribute attribute = method.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>();
                if (attribute != null && attribute.loadType == RuntimeInitializeLoadType.BeforeSceneLoad)
                {
                    method.Invoke(null, null);
                }
            }
            LoadScene(0);
        }

        public static void RunFrame()
        {
            Time.frameCount++;
            // Time moves by a fixed step of 1/targetFrameRate seconds each frame, or 1/60 when no
            // rate is set, unlike Unity, where Time.time follows the real time that has passed.
            Time.time += Application.targetFrameRate > 0 ? 1f / Application.targetFrameRate : 1f / 60;
            List<MonoBehaviour> live = objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
            foreach (MonoBehaviour b in live.Where(b => !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            live.Where(Runs).ToList().ForEach(b => Send(b, "Update"));
            live.Where(Runs).ToList().ForEach(b => Send(b, "LateUpdate"));
            // A scene requested during this frame is swapped in after LateUpdate and before the
            // queued destroys, so the new scene's Start runs on the next frame.
            if (pendingScene.HasValue)
            {
                int index = pendingScene.Value;
                pendingScene = null;
                LoadScene(index);
            }
            while (pendingDestroys.Count > 0)
            {
                Object obj = pendingDestroys[0];
                pendingDestroys.RemoveAt(0);
                if (obj is GameObject go)
                {
                    DestroyNow(go);
                }
                else if (obj is Component c)
                {
                    DestroyComponent(c);
                }
                obj.destroyed = true;
            }
        }

        internal static bool SceneExists(int buildIndex)
        {
            return scenes.ContainsKey(buildIndex);
        }

        static void LoadScene(int index)
        {
            objects.Where(go => go.transform.parent == null && !go.kept).ToList().ForEach(DestroyNow);
            scenes[index]();
        }

        static bool Runs(MonoBehaviour b)
        {
            return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
        }

        static void DestroyNow(GameObject go)
        {
            if (!objects.Contains(go))
            {
                return;
            }
            foreach (GameObject part in go.Tree(true).ToList())
            {
                part.components.OfType<Behaviour>().ToList().ForEach(DestroyComponent);
                objects.Remove(part);
                part.destroyed = true;
            }
            go.transform.SetParent(null);
        }

        static void DestroyComponent(Component c)
        {
            if (c is Behaviour b && b.awoken)
            {
                if (b.enabled && b.gameObject.activeInHierarchy)
                {
                    Send(b, "OnDisable");
                }
                Send(b, "OnDestroy");
            }
            c.gameObject.components.Remove(c);
            c.destroyed = true;
        }

        internal static void Wake(Behaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            if (b.enabled)
            {
                Send(b, "OnEnable");
            }
        }

        /// <summary>
        /// Calls a message method of any access level, declared on the behaviour's type or a base;
        /// an exception is logged and the frame goes on, as in Unity.
        /// </summary>
        internal static void Send(Behaviour b, string message)
        {
            Type type = b.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                {
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                messages[(type, message)] = method;
            }
            try
            {
                method?.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }
    }
}
