// Stand-in for the Unity engine's player loop, driven frame by frame by the host program that plays
// the web player's part (WebPlayer/) or by a test. It holds the build list of scenes, builds and
// replaces scenes, calls the scripts' messages in the engine's order and reports what the game plays,
// opens, logs and loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>One control drawn by an OnGUI pass.</summary>
        public sealed class Control
        {
            public string kind;
            public Rect rect;
            /// <summary>The texture or text the control shows.</summary>
            public string content;
            /// <summary>For a button, the skin's button background in force when it was drawn.</summary>
            public string background;
            public string style;

            public override string ToString()
            {
                return kind + " " + rect + (content != null ? " '" + content + "'" : "")
                    + (background != null ? " background " + background : "") + (style != null ? " style " + style : "");
            }
        }

        /// <summary>
        /// Every Step advances exactly this much unscaled time, whatever the real clock does, so 60
        /// Steps make one second; unlike Unity, whose frame time follows real time.
        /// </summary>
        public const float FrameTime = 1f / 60f;

        /// <summary>The build list: each scene's name and the code that builds its objects.</summary>
        public static readonly List<KeyValuePair<string, Action>> Scenes = new List<KeyValuePair<string, Action>>();

        /// <summary>Streaming progress of a level index, 0 to 1; null means every level is downloaded.</summary>
        public static Func<int, float> StreamProgress;

        /// <summary>Called after a scene's objects are built and before their Awake.</summary>
        public static Action SceneBuilt;

        /// <summary>The page the game runs in, as Application.absoluteURL and srcValue give it.</summary>
        public static string absoluteURL = string.Empty;
        public static string srcValue = string.Empty;

        /// <summary>Everything reported since the last Reset: sounds, pages, logs, loads, errors.</summary>
        public static readonly List<string> Log = new List<string>();
        public static event Action<string> Reported;

        /// <summary>The controls of the last OnGUI pass.</summary>
        public static List<Control> Drawn { get; private set; } = new List<Control>();

        public static int FrameCount { get; private set; }
        public static double UnscaledTime { get; private set; }

        internal static double gameTime;
        internal static float frameDelta;
        internal static int loadedLevel = -1;
        internal static int? levelRequest;

        private static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<MonoBehaviour> heldAwake = new List<MonoBehaviour>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        private static readonly Queue<Vector2> clicks = new Queue<Vector2>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        private static bool building;
        private static Vector2? click;
        private static List<Control> drawing = new List<Control>();

        /// <summary>Empties the scene and sets the clock, input, screen and page back to a new start.</summary>
        public static void Reset()
        {
            Unload();
            FrameCount = 0;
            UnscaledTime = 0;
            gameTime = 0;
            frameDelta = 0;
            Time.timeScale = 1f;
            // The fixed seed gives the same random sequence after every Reset, unlike Unity, which
            // seeds its generator differently on each run.
            Random.generator = new System.Random(1);
            Input.axes.Clear();
            SetScreen(800, 600);
            absoluteURL = string.Empty;
            srcValue = string.Empty;
            StreamProgress = null;
            SceneBuilt = null;
            loadedLevel = -1;
            Log.Clear();
            Drawn = new List<Control>();
        }

        /// <summary>Builds the scene at that index of the build list now, then wakes its behaviours.</summary>
        public static void LoadLevel(int index)
        {
            Unload();
            loadedLevel = index;
            building = true;
            try
            {
                Scenes[index].Value();
            }
            finally
            {
                building = false;
            }
            if (SceneBuilt != null)
            {
                SceneBuilt();
            }
            List<MonoBehaviour> waking = new List<MonoBehaviour>(heldAwake);
            heldAwake.Clear();
            foreach (MonoBehaviour behaviour in waking)
            {
                Awake(behaviour);
            }
            Report("level loaded: " + index + " " + Scenes[index].Key);
        }

        /// <summary>One frame of 1/60 s.</summary>
        public static void Step()
        {
            FrameCount++;
            UnscaledTime += FrameTime;
            frameDelta = FrameTime * Time.timeScale;
            gameTime += frameDelta;
            RunStarts();
            // No fixed step while the time scale is 0: game time does not advance.
            if (frameDelta > 0)
            {
                // Runs one FixedUpdate and one physics step per frame while time runs, unlike
                // Unity, which runs FixedUpdate zero or more times a frame at its fixed timestep
                // (0.02 s by default).
                Call("FixedUpdate");
                Physics.Step();
            }
            // Only Update follows here; Host calls no LateUpdate, which Unity calls after every
            // Update.
            Call("Update");
            StepCoroutines();
            iTween.Step();
            RunGUI();
            RunDestroys();
            if (levelRequest.HasValue)
            {
                LoadLevel(levelRequest.Value);
            }
        }

        /// <summary>Queues a click at a screen point (y down) for the next OnGUI pass.</summary>
        public static void Click(Vector2 point)
        {
            clicks.Enqueue(point);
        }

        public static void SetAxis(string axisName, float value)
        {
            Input.axes[axisName] = value;
        }

        public static void SetScreen(int width, int height)
        {
            Screen.width = width;
            Screen.height = height;
        }

        /// <summary>An object outside the scene, as a prefab asset is: it only serves Instantiate.</summary>
        public static GameObject NewPrefab(string name)
        {
            return new GameObject(name, true);
        }

        /// <summary>The first object of the scene with that name.</summary>
        public static GameObject Find(string name)
        {
            return objects.FirstOrDefault(o => o.name == name);
        }

        public static Component[] ComponentsOf(GameObject target)
        {
            return target.components.ToArray();
        }

        public static IEnumerable<KeyValuePair<string, int>> Prefs
        {
            get { return PlayerPrefs.keys; }
        }

        public static int SceneIndex(string name)
        {
            return Scenes.FindIndex(scene => scene.Key == name);
        }

        internal static void Report(string line)
        {
            Log.Add(line);
            if (Reported != null)
            {
                Reported(line);
            }
        }

        internal static List<GameObject> SceneObjects()
        {
            return new List<GameObject>(objects);
        }

        internal static void Register(GameObject created)
        {
            objects.Add(created);
        }

        internal static GameObject Root(GameObject child)
        {
            Transform top = child.transform;
            while (top.parent != null)
            {
                top = top.parent;
            }
            return top.gameObject;
        }

        internal static Type FindComponentType(string className)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type found = assembly.GetTypes().FirstOrDefault(t => t.Name == className && typeof(Component).IsAssignableFrom(t));
                if (found != null)
                {
                    return found;
                }
            }
            throw new ArgumentException("No component class named " + className);
        }

        /// <summary>Awake now, or once the scene being built is complete.</summary>
        internal static void Awaken(MonoBehaviour behaviour)
        {
            if (building)
            {
                heldAwake.Add(behaviour);
            }
            else
            {
                Awake(behaviour);
            }
        }

        private static void Awake(MonoBehaviour behaviour)
        {
            if (!behaviour.awoken && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy)
            {
                behaviour.awoken = true;
                Invoke(behaviour, "Awake", null, false);
            }
        }

        /// <summary>
        /// Calls the named method, private ones too, on every behaviour of the object, with the value
        /// when the method takes one; reports a message that no behaviour receives.
        /// </summary>
        internal static void Send(GameObject target, string methodName, object value, bool hasValue, bool requireReceiver)
        {
            bool received = false;
            foreach (Component component in target.components.ToArray())
            {
                MonoBehaviour behaviour = component as MonoBehaviour;
                if (behaviour != null && !behaviour.destroyed && FindMethod(behaviour.GetType(), methodName) != null)
                {
                    received = true;
                    Invoke(behaviour, methodName, value, hasValue);
                }
            }
            if (!received && requireReceiver)
            {
                Report("error: SendMessage " + methodName + " has no receiver on " + target.name);
            }
        }

        /// <summary>Calls a method of the behaviour by name; an exception is reported, as the engine logs it.</summary>
        internal static object Invoke(MonoBehaviour behaviour, string methodName, object value, bool hasValue)
        {
            MethodInfo method = FindMethod(behaviour.GetType(), methodName);
            if (method == null)
            {
                return null;
            }
            ParameterInfo[] parameters = method.GetParameters();
            object[] arguments = new object[parameters.Length];
            if (parameters.Length == 1)
            {
                Type wanted = parameters[0].ParameterType;
                arguments[0] = !hasValue || value == null
                    ? (wanted.IsValueType ? Activator.CreateInstance(wanted) : null)
                    : wanted.IsInstanceOfType(value) ? value : Convert.ChangeType(value, wanted);
            }
            try
            {
                return method.Invoke(behaviour, arguments);
            }
            catch (TargetInvocationException failure)
            {
                Exception cause = failure.InnerException;
                Report("exception: " + cause.GetType().Name + " in " + behaviour.GetType().Name + "." + methodName + ": " + cause.Message);
                return null;
            }
        }

        private static MethodInfo FindMethod(Type type, string methodName)
        {
            MethodInfo found;
            if (!methods.TryGetValue((type, methodName), out found))
            {
                for (Type level = type; found == null && level != null && level != typeof(MonoBehaviour); level = level.BaseType)
                {
                    found = level.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
                }
                methods[(type, methodName)] = found;
            }
            return found;
        }

        private static List<MonoBehaviour> Running()
        {
            List<MonoBehaviour> running = new List<MonoBehaviour>();
            foreach (GameObject candidate in SceneObjects())
            {
                if (candidate.activeInHierarchy)
                {
                    running.AddRange(candidate.components.OfType<MonoBehaviour>().Where(b => b.enabled && !b.destroyed));
                }
            }
            return running;
        }

        /// <summary>Start, once, for each enabled behaviour before its first Update.</summary>
        private static void RunStarts()
        {
            for (int round = 0; round < 10; round++)
            {
                List<MonoBehaviour> starting = Running().FindAll(b => !b.started);
                if (starting.Count == 0)
                {
                    return;
                }
                foreach (MonoBehaviour behaviour in starting)
                {
                    Awake(behaviour);
                    behaviour.started = true;
                    Invoke(behaviour, "Start", null, false);
                }
            }
        }

        private static void Call(string methodName)
        {
            foreach (MonoBehaviour behaviour in Running())
            {
                if (behaviour.started && !behaviour.destroyed && behaviour.enabled)
                {
                    Invoke(behaviour, methodName, null, false);
                }
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine started = new Coroutine { owner = owner, routine = routine };
            if (routine != null && Advance(started))
            {
                coroutines.Add(started);
            }
            return started;
        }

        /// <summary>Runs the routine to its next yield; false once it has ended.</summary>
        private static bool Advance(Coroutine coroutine)
        {
            try
            {
                if (!coroutine.routine.MoveNext())
                {
                    return false;
                }
            }
            catch (Exception cause)
            {
                Report("exception: " + cause.GetType().Name + " in a coroutine of " + coroutine.owner.GetType().Name + ": " + cause.Message);
                return false;
            }
            WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
            coroutine.resumeAt = wait == null ? 0 : gameTime + wait.seconds;
            coroutine.resumeFrame = FrameCount + 1;
            return true;
        }

        private static void StepCoroutines()
        {
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                bool alive = !coroutine.owner.destroyed && coroutine.owner.gameObject.activeInHierarchy;
                if (alive && (FrameCount < coroutine.resumeFrame || gameTime < coroutine.resumeAt))
                {
                    continue;
                }
                if (!alive || !Advance(coroutine))
                {
                    coroutines.Remove(coroutine);
                }
            }
        }

        private static void RunGUI()
        {
            drawing = new List<Control>();
            click = clicks.Count > 0 ? clicks.Dequeue() : (Vector2?)null;
            // OnGUI runs once a frame with at most one queued click, unlike Unity, which calls it
            // several times a frame, once per GUI event such as layout, repaint and mouse input. A
            // click that no control takes is lost.
            Call("OnGUI");
            click = null;
            Drawn = drawing;
        }

        /// <summary>Records a control; true when it takes this pass's click.</summary>
        internal static bool Draw(string kind, Rect rect, string content, string background, string style)
        {
            drawing.Add(new Control { kind = kind, rect = rect, content = content, background = background, style = style });
            bool clickable = kind != "box" && kind != "label";
            if (clickable && click.HasValue && rect.Contains(click.Value))
            {
                click = null;
                return true;
            }
            return false;
        }

        internal static void Destroy(Object target, float delay)
        {
            if (target != null)
            {
                destroys.Add(new KeyValuePair<Object, double>(target, gameTime + delay));
            }
        }

        /// <summary>
        /// Destroys run after OnGUI, so OnGUI still sees objects destroyed that frame, unlike
        /// Unity, which destroys them after the Update loop and before rendering.
        /// </summary>
        private static void RunDestroys()
        {
            foreach (KeyValuePair<Object, double> entry in destroys.ToArray())
            {
                if (entry.Value <= gameTime)
                {
                    destroys.Remove(entry);
                    DestroyNow(entry.Key);
                }
            }
        }

        private static void DestroyNow(Object target)
        {
            GameObject gone = target as GameObject;
            if (gone == null)
            {
                Component component = (Component)target;
                component.destroyed = true;
                component.gameObject.components.Remove(component);
                return;
            }
            for (int i = gone.transform.childCount - 1; i >= 0; i--)
            {
                DestroyNow(gone.transform.GetChild(i).gameObject);
            }
            gone.transform.Detach();
            gone.destroyed = true;
            foreach (Component component in gone.components)
            {
                component.destroyed = true;
            }
            objects.Remove(gone);
        }

        private static void Unload()
        {
            foreach (GameObject old in objects)
            {
                old.destroyed = true;
                foreach (Component component in old.components)
                {
                    component.destroyed = true;
                }
            }
            objects.Clear();
            heldAwake.Clear();
            coroutines.Clear();
            destroys.Clear();
            clicks.Clear();
            levelRequest = null;
            iTween.Clear();
            Physics.Clear();
        }

        /// <summary>
        /// Copies an object, its children and components into the scene. Fields are copied as the
        /// engine serialises them: an engine part's whole state, a script's public fields, with
        /// references inside the copied hierarchy pointed at the copies and materials duplicated.
        /// </summary>
        internal static GameObject Clone(GameObject original, Vector3? position, Quaternion? rotation = null)
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            GameObject copy = CloneTree(original, copies, pairs);
            copy.name = original.name + "(Clone)";
            foreach (KeyValuePair<Component, Component> pair in pairs)
            {
                CopyFields(pair.Key, pair.Value, copies);
            }
            copy.transform.position = position ?? original.transform.position;
            copy.transform.rotation = rotation ?? copy.transform.rotation;
            foreach (KeyValuePair<Component, Component> pair in pairs)
            {
                MonoBehaviour behaviour = pair.Value as MonoBehaviour;
                if (behaviour != null)
                {
                    Awaken(behaviour);
                }
            }
            return copy;
        }

        private static GameObject CloneTree(GameObject original, Dictionary<Object, Object> copies, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject copy = new GameObject(original.name);
            copy.tag = original.tag;
            copy.layer = original.layer;
            copy.active = original.active;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.rotation = original.transform.rotation;
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            foreach (Component component in original.components)
            {
                if (component is Transform)
                {
                    continue;
                }
                Component duplicate = (Component)Activator.CreateInstance(component.GetType(), true);
                duplicate.gameObject = copy;
                copy.components.Add(duplicate);
                copies[component] = duplicate;
                pairs.Add(new KeyValuePair<Component, Component>(component, duplicate));
            }
            for (int i = 0; i < original.transform.childCount; i++)
            {
                Transform child = original.transform.GetChild(i);
                GameObject childCopy = CloneTree(child.gameObject, copies, pairs);
                childCopy.transform.parent = copy.transform;
                childCopy.transform.localPosition = child.localPosition;
                childCopy.transform.localScale = child.localScale;
            }
            return copy;
        }

        private static void CopyFields(Component source, Component target, Dictionary<Object, Object> copies)
        {
            bool script = source is MonoBehaviour;
            for (Type level = source.GetType(); level != typeof(Component); level = level.BaseType)
            {
                foreach (FieldInfo field in level.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // A script's private fields are never copied, unlike Unity, which also copies
                    // private fields marked SerializeField. A public field holding an object of a
                    // non-serializable class is shared with the original, whereas Unity leaves the
                    // copy its initial value.
                    if (!field.IsDefined(typeof(NonSerializedAttribute), false) && (field.IsPublic || !script))
                    {
                        field.SetValue(target, CopyValue(field.GetValue(source), copies));
                    }
                }
            }
        }

        private static object CopyValue(object value, Dictionary<Object, Object> copies)
        {
            Object asset = value as Object;
            if (value is Material)
            {
                return new Material((Material)value);
            }
            if (asset != null)
            {
                Object copy;
                return copies.TryGetValue(asset, out copy) ? copy : asset;
            }
            IList list = value as IList;
            if (list != null && value.GetType().IsGenericType)
            {
                IList copiedList = (IList)Activator.CreateInstance(value.GetType());
                foreach (object element in list)
                {
                    copiedList.Add(CopyValue(element, copies));
                }
                return copiedList;
            }
            Array array = value as Array;
            if (array != null)
            {
                Array copied = (Array)array.Clone();
                for (int i = 0; i < copied.Length; i++)
                {
                    copied.SetValue(CopyValue(array.GetValue(i), copies), i);
                }
                return copied;
            }
            if (value != null && value.GetType().IsClass && value.GetType().IsDefined(typeof(SerializableAttribute), false) && !(value is string))
            {
                object copied = value.GetType().GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(value, null);
                foreach (FieldInfo field in value.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                {
                    field.SetValue(copied, CopyValue(field.GetValue(value), copies));
                }
                return copied;
            }
            return value;
        }
    }
}
