// Stands in for the Unity engine: the player loop, scene loading and script messages that the
// engine runs, and the calls through which the host's part drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using UnityEngine.Events;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Game time added by each frame, so runs repeat exactly.
        /// </summary>
        public const float FrameTime = 0.05f;

        private const BindingFlags AnyInstance =
            BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private static readonly List<GameObject> ms_objects = new List<GameObject>();
        private static readonly List<KeyValuePair<string, Action>> ms_scenes = new List<KeyValuePair<string, Action>>();
        private static readonly List<string[]> ms_messages = new List<string[]>();
        private static readonly List<Coroutine> ms_coroutines = new List<Coroutine>();
        private static readonly Dictionary<string, MethodInfo> ms_methods = new Dictionary<string, MethodInfo>();
        private static bool ms_building;
        private static int ms_frameCount;

        #region The host's part

        public static void RegisterScene(string sceneName, Action build)
        {
            ms_scenes.Add(new KeyValuePair<string, Action>(sceneName, build));
        }

        /// <summary>
        /// What the host app calls; the message is delivered at the start of the next frame.
        /// </summary>
        public static void UnitySendMessage(string objectName, string methodName, string arg)
        {
            ms_messages.Add(new[] { objectName, methodName, arg });
        }

        public static void RunFrame()
        {
            foreach (string[] message in TakeMessages())
            {
                GameObject target = GameObject.Find(message[0]);
                if (target == null)
                {
                    Debug.LogErrorFormat("UnitySendMessage: no active object named {0}", message[0]);
                    continue;
                }
                target.SendMessage(message[1], message[2]);
            }

            foreach (MonoBehaviour script in LiveScripts())
            {
                if (script.m_awoken && !script.m_started && IsLive(script))
                {
                    script.m_started = true;
                    IEnumerator routine = Message(script, "Start") as IEnumerator;
                    if (routine != null)
                    {
                        StartCoroutine(script, routine);
                    }
                }
            }

            foreach (MonoBehaviour script in LiveScripts())
            {
                if (script.m_started && IsLive(script))
                {
                    Message(script, "Update");
                }
            }

            ResumeCoroutines(false);

            // OnGUI runs once per frame here, in a single pass that numbers the controls, whereas
            // Unity calls OnGUI at least twice per frame, for the layout and repaint events, and
            // again for each input event.
            GUILayout.BeginPass();
            foreach (MonoBehaviour script in LiveScripts())
            {
                if (IsLive(script))
                {
                    Message(script, "OnGUI");
                }
            }
            GUILayout.EndPass();

            ResumeCoroutines(true);

            ms_frameCount++;
            Time.time = ms_frameCount * FrameTime;
            // realtimeSinceStartup simply copies game time in this stub, whereas in Unity it
            // follows the real clock and keeps counting while time is scaled or the game is
            // paused.
            Time.realtimeSinceStartup = Time.time;
        }

        /// <summary>
        /// Runs frames until the given game time has passed, one frame at least.
        /// </summary>
        public static void Wait(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
            for (int frame = 0; frame < frames; frame++)
            {
                RunFrame();
            }
        }

        /// <summary>
        /// The app going to the background (true) or coming back (false).
        /// </summary>
        public static void SetApplicationPaused(bool paused)
        {
            foreach (MonoBehaviour script in LiveScripts())
            {
                Message(script, "OnApplicationPause", paused);
            }
        }

        /// <summary>
        /// Presses IMGUI control N of the last pass, or types text into it, for the next pass.
        /// </summary>
        public static void PressControl(int number, string text)
        {
            GUILayout.Press(number, text);
        }

        /// <summary>
        /// Sets a serialized field by name, as a scene file does. A list or array takes any list of
        /// values, and a plain struct or class takes a dictionary of its field values.
        /// </summary>
        public static void SetField(object target, string fieldName, object value)
        {
            FieldInfo field = FindField(target.GetType(), fieldName);
            field.SetValue(target, ConvertValue(value, field.FieldType));
        }

        /// <summary>
        /// A text dump of the screen: the active objects and what they show, then the controls of
        /// the last IMGUI pass.
        /// </summary>
        public static string Render()
        {
            var output = new StringBuilder();
            foreach (GameObject obj in ms_objects)
            {
                if (obj.transform.parent == null)
                {
                    RenderObject(obj, 0, output);
                }
            }
            GUILayout.Render(output);
            return output.ToString();
        }

        /// <summary>
        /// Destroys every object without messages and resets time, queues and scenes, so that each
        /// test starts from a clean engine.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject obj in ms_objects)
            {
                obj.m_destroyed = true;
                foreach (Component component in obj.components)
                {
                    component.m_destroyed = true;
                }
            }
            ms_objects.Clear();
            ms_scenes.Clear();
            ms_messages.Clear();
            ms_coroutines.Clear();
            ms_building = false;
            ms_frameCount = 0;
            Time.time = 0f;
            Time.realtimeSinceStartup = 0f;
            Application.isEditor = false;
            Random.Reset();
            GUILayout.Reset();
            AndroidHost.Reset();
        }

        #endregion

        #region Objects and scripts

        internal static bool building
        {
            get { return ms_building; }
        }

        internal static List<GameObject> objects
        {
            get { return ms_objects; }
        }

        internal static void LoadScene(string sceneName)
        {
            int index = ms_scenes.FindIndex(scene => scene.Key == sceneName);
            if (index < 0)
            {
                Debug.LogErrorFormat("Scene '{0}' is not in the build's scene list", sceneName);
                return;
            }

            foreach (GameObject obj in ms_objects.ToArray())
            {
                if (obj.transform.parent == null && !obj.m_keptOnLoad)
                {
                    DestroyObject(obj);
                }
            }

            ms_building = true;
            try
            {
                ms_scenes[index].Value();
            }
            finally
            {
                ms_building = false;
            }

            foreach (MonoBehaviour script in LiveScripts())
            {
                if (!script.m_awoken && IsLive(script))
                {
                    Wake(script);
                }
            }

            foreach (MonoBehaviour script in LiveScripts())
            {
                Message(script, "OnLevelWasLoaded", index);
            }
        }

        /// <summary>
        /// Runs Awake on first activation, then OnEnable.
        /// </summary>
        internal static void Wake(MonoBehaviour script)
        {
            if (!script.m_awoken)
            {
                script.m_awoken = true;
                Message(script, "Awake");
            }
            if (!script.m_enabled && IsLive(script))
            {
                script.m_enabled = true;
                Message(script, "OnEnable");
            }
        }

        internal static void Activate(GameObject obj)
        {
            if (ms_building)
            {
                return;
            }
            foreach (GameObject each in Subtree(obj))
            {
                foreach (Component component in each.components.ToArray())
                {
                    MonoBehaviour script = component as MonoBehaviour;
                    if (script != null && each.activeInHierarchy)
                    {
                        Wake(script);
                    }
                }
            }
        }

        internal static void Deactivate(GameObject obj)
        {
            foreach (GameObject each in Subtree(obj))
            {
                foreach (Component component in each.components.ToArray())
                {
                    MonoBehaviour script = component as MonoBehaviour;
                    if (script != null && script.m_enabled)
                    {
                        script.m_enabled = false;
                        Message(script, "OnDisable");
                        ms_coroutines.RemoveAll(coroutine => coroutine.owner == script);
                    }
                }
            }
        }

        internal static void DestroyObject(GameObject obj)
        {
            if (obj.m_destroyed)
            {
                return;
            }
            // Objects leave the scene at once here, within this call, whereas Unity's
            // Object.Destroy removes them only at the end of the current frame.
            Deactivate(obj);
            foreach (GameObject each in Subtree(obj))
            {
                foreach (Component component in each.components.ToArray())
                {
                    DestroyComponent(component);
                }
                each.m_destroyed = true;
                ms_objects.Remove(each);
            }
            obj.transform.SetParent(null);
        }

        internal static void DestroyComponent(Component component)
        {
            if (component.m_destroyed)
            {
                return;
            }
            MonoBehaviour script = component as MonoBehaviour;
            if (script != null && script.m_enabled)
            {
                script.m_enabled = false;
                Message(script, "OnDisable");
            }
            ms_coroutines.RemoveAll(coroutine => coroutine.owner == component);
            if (script != null && script.m_awoken)
            {
                Message(script, "OnDestroy");
            }
            component.m_destroyed = true;
            component.gameObject.components.Remove(component);
        }

        /// <summary>
        /// Gives null serialized strings, events, lists and arrays an empty value, as Unity's
        /// serializer does.
        /// </summary>
        internal static void InitSerializedFields(Component component)
        {
            for (Type type = component.GetType(); type != null; type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(AnyInstance))
                {
                    if (!field.IsPublic && !field.IsDefined(typeof(SerializeField), false))
                    {
                        continue;
                    }
                    if (field.GetValue(component) != null)
                    {
                        continue;
                    }
                    // Unity's serializer also fills a null field of a [Serializable] custom class
                    // with a new instance; this stub leaves such fields null and fills only
                    // strings, arrays, events and List<T>.
                    Type fieldType = field.FieldType;
                    if (fieldType == typeof(string))
                    {
                        field.SetValue(component, string.Empty);
                    }
                    else if (fieldType.IsArray)
                    {
                        field.SetValue(component, Array.CreateInstance(fieldType.GetElementType(), 0));
                    }
                    else if (typeof(UnityEventBase).IsAssignableFrom(fieldType) ||
                        (fieldType.IsGenericType && fieldType.GetGenericTypeDefinition() == typeof(List<>)))
                    {
                        field.SetValue(component, Activator.CreateInstance(fieldType));
                    }
                }
            }
        }

        /// <summary>
        /// Calls the script's method of that name, found anywhere in its class hierarchy; an
        /// exception goes to the console as an error. Returns what the method returned.
        /// </summary>
        internal static object Message(MonoBehaviour script, string methodName, params object[] args)
        {
            MethodInfo method = FindMethod(script.GetType(), methodName);
            if (method == null)
            {
                return null;
            }
            try
            {
                return Invoke(script, method, args);
            }
            catch (Exception exception)
            {
                Debug.LogError(exception);
                return null;
            }
        }

        internal static MethodInfo FindMethod(Type type, string methodName)
        {
            string key = type.FullName + "." + methodName;
            MethodInfo found;
            if (ms_methods.TryGetValue(key, out found))
            {
                return found;
            }
            for (Type each = type; found == null && each != typeof(MonoBehaviour); each = each.BaseType)
            {
                foreach (MethodInfo method in each.GetMethods(AnyInstance))
                {
                    if (method.Name == methodName && method.GetParameters().Length <= 1)
                    {
                        found = method;
                        break;
                    }
                }
            }
            ms_methods[key] = found;
            return found;
        }

        internal static object Invoke(object target, MethodInfo method, object[] args)
        {
            object[] passed = method.GetParameters().Length == 0 ? null : new[] { args.Length > 0 ? args[0] : null };
            try
            {
                return method.Invoke(target, passed);
            }
            catch (TargetInvocationException exception)
            {
                ExceptionDispatchInfo.Capture(exception.InnerException).Throw();
                throw;
            }
        }

        #endregion

        #region Coroutines

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var coroutine = new Coroutine(owner, routine);
            if (Step(coroutine))
            {
                ms_coroutines.Add(coroutine);
            }
            return coroutine;
        }

        /// <summary>
        /// Resumes the coroutines waiting on the end of the frame, or those that waited on
        /// `yield return null` since an earlier frame.
        /// </summary>
        private static void ResumeCoroutines(bool endOfFrame)
        {
            foreach (Coroutine coroutine in ms_coroutines.ToArray())
            {
                if (!ms_coroutines.Contains(coroutine) || coroutine.waitsForEndOfFrame != endOfFrame ||
                    (!endOfFrame && coroutine.frameYielded == ms_frameCount))
                {
                    continue;
                }
                if (!Step(coroutine))
                {
                    ms_coroutines.Remove(coroutine);
                }
            }
        }

        private static bool Step(Coroutine coroutine)
        {
            bool running;
            try
            {
                running = coroutine.routine.MoveNext();
            }
            catch (Exception exception)
            {
                Debug.LogError(exception);
                return false;
            }
            // Any yielded value other than WaitForEndOfFrame, such as WaitForSeconds or another
            // coroutine, waits only one frame here, like yield return null, whereas Unity waits
            // out the seconds or the other coroutine.
            coroutine.waitsForEndOfFrame = running && coroutine.routine.Current is WaitForEndOfFrame;
            coroutine.frameYielded = ms_frameCount;
            return running;
        }

        #endregion

        #region Helpers

        private static List<string[]> TakeMessages()
        {
            var taken = new List<string[]>(ms_messages);
            ms_messages.Clear();
            return taken;
        }

        /// <summary>
        /// The scripts on active objects, in the order they were made.
        /// </summary>
        private static MonoBehaviour[] LiveScripts()
        {
            return Object.FindObjectsOfType<MonoBehaviour>();
        }

        private static bool IsLive(MonoBehaviour script)
        {
            return script != null && script.gameObject.activeInHierarchy;
        }

        private static List<GameObject> Subtree(GameObject obj)
        {
            var found = new List<GameObject> { obj };
            foreach (Transform child in obj.transform.children.ToArray())
            {
                found.AddRange(Subtree(child.gameObject));
            }
            return found;
        }

        private static FieldInfo FindField(Type type, string fieldName)
        {
            for (Type each = type; each != null; each = each.BaseType)
            {
                FieldInfo field = each.GetField(fieldName, AnyInstance);
                if (field != null)
                {
                    return field;
                }
            }
            throw new ArgumentException(type.Name + " has no field " + fieldName);
        }

        private static object ConvertValue(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value))
            {
                return value;
            }
            IList list = value as IList;
            if (list != null && type.IsArray)
            {
                Array array = Array.CreateInstance(type.GetElementType(), list.Count);
                for (int index = 0; index < list.Count; index++)
                {
                    array.SetValue(ConvertValue(list[index], type.GetElementType()), index);
                }
                return array;
            }
            if (list != null)
            {
                IList converted = (IList)Activator.CreateInstance(type);
                foreach (object item in list)
                {
                    converted.Add(ConvertValue(item, type.GetGenericArguments()[0]));
                }
                return converted;
            }
            IDictionary<string, object> fields = value as IDictionary<string, object>;
            if (fields != null)
            {
                object instance = Activator.CreateInstance(type, true);
                foreach (KeyValuePair<string, object> pair in fields)
                {
                    SetField(instance, pair.Key, pair.Value);
                }
                return instance;
            }
            return Convert.ChangeType(value, type);
        }

        private static void RenderObject(GameObject obj, int depth, StringBuilder output)
        {
            if (!obj.activeSelf)
            {
                return;
            }
            output.Append(' ', depth * 2).Append(obj.name);
            foreach (Component component in obj.components)
            {
                string shown = component.Describe();
                if (!string.IsNullOrEmpty(shown))
                {
                    output.Append("  ").Append(shown);
                }
            }
            output.AppendLine();
            foreach (Transform child in obj.transform.children)
            {
                RenderObject(child.gameObject, depth + 1, output);
            }
        }

        #endregion
    }
}
