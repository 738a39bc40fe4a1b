// Stands in for UnityEngine's services: Time, Debug, PlayerPrefs, Application, Resources, WWW, WWWForm, Input, Screen (Physics: Physics.cs), Android classes, attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using System.Web;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// Time in this stub follows frameCount at a fixed 30 frames a second, so 60 frames give a
        /// time of 2. In Unity it measures time that has really passed.
        /// </summary>
        internal static double now { get { return frameCount * (1.0 / 30); } }
        public static int frameCount { get; internal set; }
        public static float time { get { return (float)now; } }
        /// <summary>
        /// This stub always gives 1/30. Unity gives the real length of the last frame.
        /// </summary>
        public static float deltaTime { get { return 1f / 30; } }
        public static float realtimeSinceStartup { get { return (float)now; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Write(message); }
        /// <summary>
        /// The context argument is ignored. Each message goes to standard output on a single line,
        /// with its line breaks turned into " | ", whereas Unity writes to its own console and log.
        /// </summary>
        public static void Log(object message, Object context) { Write(message); }
        public static void LogWarning(object message) { Write("Warning: " + message); }
        public static void LogError(object message) { Write("Error: " + message); }
        public static void LogException(Exception e) { Write("Exception: " + e); }

        static void Write(object message)
        {
            Console.Out.WriteLine((message == null ? "Null" : message.ToString()).Replace("\r", "").Replace("\n", " | "));
            Console.Out.Flush();
        }
    }

    // kept as "i:", "f:" or "s:" + value in PlayerPrefs.json under persistentDataPath
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string loadedFrom;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Dictionary<string, string> Values
        {
            get
            {
                // Values are reloaded whenever persistentDataPath changes, so each data folder
                // keeps its own prefs.
                if (values == null || loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    values = File.Exists(loadedFrom) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(loadedFrom)) : new Dictionary<string, string>();
                }
                return values;
            }
        }

        static string Get(string key, string kind) { return Values.TryGetValue(key, out string v) && v.StartsWith(kind) ? v.Substring(2) : null; }

        static void Set(string key, string kind, string value)
        {
            Values[key] = kind + value;
            // Every Set, DeleteKey and DeleteAll writes the file at once. Unity keeps changes in
            // memory until Save or until the application quits.
            Save();
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { string v = Get(key, "i:"); return v == null ? defaultValue : int.Parse(v); }
        public static void SetInt(string key, int value) { Set(key, "i:", value.ToString()); }
        public static float GetFloat(string key, float defaultValue = 0) { string v = Get(key, "f:"); return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture); }
        public static void SetFloat(string key, float value) { Set(key, "f:", value.ToString("R", CultureInfo.InvariantCulture)); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, "s:") ?? defaultValue; }
        public static void SetString(string key, string value) { Set(key, "s:", value); }
        public static void DeleteKey(string key) { Values.Remove(key); Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }
        public static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(Values)); }
    }

    public enum RuntimePlatform
    {
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        static string dataFolder = Path.Combine(Path.GetTempPath(), "unity-persistent");

        public static string persistentDataPath
        {
            get
            {
                Directory.CreateDirectory(dataFolder);
                return dataFolder;
            }
            // Unlike Unity, where it is read-only, this stub lets a host point it at another
            // folder. By default it lies under the system temp folder.
            set { dataFolder = value; }
        }

        public static bool isEditor { get; set; }
        /// <summary>
        /// The stub always reports Android and a local-network connection, whatever machine it runs
        /// on; Unity reports the real platform and network state.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static event Action quitting;

        /// <summary>
        /// In this stub Quit only raises quitting and the process keeps running, while Unity closes
        /// the player.
        /// </summary>
        public static void Quit() { quitting?.Invoke(); }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) : this(Encoding.UTF8.GetBytes(text))
        {
        }

        internal TextAsset(byte[] bytes)
        {
            this.bytes = bytes;
        }

        public byte[] bytes { get; }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }
    }

    public static class Resources
    {
        public static string RootPath = Path.Combine(AppContext.BaseDirectory, "Resources");
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        static readonly string[] texts = { ".txt", ".json", ".bytes", ".xml" };
        static readonly Dictionary<string, Type> kinds = new Dictionary<string, Type>
        {
            { ".prefab", typeof(GameObject) }, { ".mat", typeof(Material) }, { ".png", typeof(Texture2D) }, { ".jpg", typeof(Texture2D) },
            { ".mp3", typeof(AudioClip) }, { ".wav", typeof(AudioClip) }, { ".ogg", typeof(AudioClip) }, { ".ttf", typeof(Font) }
        };

        public static Object Load(string path) { return Load(path, null); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        // a text file becomes a TextAsset; anything else is a blank placeholder of the asked type (or of the file's kind)
        public static Object Load(string path, Type type)
        {
            string dir = Path.Combine(RootPath, Path.GetDirectoryName(path) ?? ""), name = Path.GetFileName(path);
            string file = Directory.Exists(dir) ? Array.Find(Directory.GetFiles(dir, name + ".*"), f => Path.GetFileNameWithoutExtension(f) == name) : null;
            string ext = file == null ? "" : Path.GetExtension(file).ToLowerInvariant();
            if (type == null || type == typeof(Object))
                type = Array.IndexOf(texts, ext) >= 0 ? typeof(TextAsset) : kinds.TryGetValue(ext, out Type kind) ? kind : typeof(GameObject);
            lock (loaded)
            {
                string key = type.FullName + ":" + path;
                if (loaded.TryGetValue(key, out Object o) && o)
                    return o;
                if (type == typeof(TextAsset))
                    o = Array.IndexOf(texts, ext) >= 0 ? new TextAsset(File.ReadAllBytes(file)) : null;
                else if (type == typeof(GameObject))
                    o = Model(name, ext == ".prefab" ? file : null);
                else if (!type.IsAbstract)
                    o = (Object)Activator.CreateInstance(type, true);
                if (o != null)
                    o.name = name;
                return loaded[key] = o;
            }
        }

        // a model that is not there: a blank one holding what the code reads from a model (a unit cube's renderer and mesh, a skinned renderer, an animator without clips, an animation, a particle system);
        // a prefab file adds the components it lists, one a line: a type's name, then MEMBER=VALUE pairs (a member of a member as A.B); "/A/B" starts a child
        static GameObject Model(string name, string prefab)
        {
            var g = new GameObject(name, true);
            g.AddComponent<MeshRenderer>();
            g.AddComponent<MeshFilter>().mesh.bounds = new Bounds(Vector3.zero, Vector3.one);
            g.AddComponent<Animator>();
            g.AddComponent<Animation>();
            g.AddComponent<SkinnedMeshRenderer>();
            g.AddComponent<ParticleSystem>();
            GameObject holder = g;
            foreach (string line in prefab == null ? new string[0] : File.ReadAllLines(prefab))
            {
                string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0 || words[0].StartsWith("#"))
                    continue;
                // a line "/A/B" makes the child B of the child A, which the lines after it fill
                if (words[0].StartsWith("/"))
                {
                    holder = g;
                    foreach (string part in words[0].Substring(1).Split('/'))
                    {
                        Transform child = holder.transform.Find(part) ?? new GameObject(part, true).transform;
                        child.SetParent(holder.transform, false);
                        holder = child.gameObject;
                    }
                    continue;
                }
                Type kind = null;
                foreach (System.Reflection.Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                    if (kind == null && !a.IsDynamic)
                        kind = Array.Find(a.GetExportedTypes(), t => t.Name == words[0] && typeof(Component).IsAssignableFrom(t));
                if (kind == null)
                {
                    Debug.LogError("The prefab " + name + " lists " + words[0] + ", which is no component");
                    continue;
                }
                object target = holder.AddComponent(kind);
                for (int i = 1; i < words.Length; i++)
                {
                    string[] pair = words[i].Split('=');
                    string[] path = pair[0].Split('.');
                    object owner = target;
                    for (int k = 0; k < path.Length; k++)
                    {
                        var f = owner.GetType().GetField(path[k]);
                        var p = f == null ? owner.GetType().GetProperty(path[k]) : null;
                        Type memberType = f != null ? f.FieldType : p.PropertyType;
                        if (k < path.Length - 1)
                            owner = f != null ? f.GetValue(owner) : p.GetValue(owner);
                        else
                        {
                            object value = Convert.ChangeType(pair[1], memberType, CultureInfo.InvariantCulture);
                            if (f != null)
                                f.SetValue(owner, value);
                            else
                                p.SetValue(owner, value);
                        }
                    }
                }
            }
            return g;
        }

        /// <summary>
        /// The stub does nothing here and returns nothing. Unity's version frees unused assets and
        /// returns an AsyncOperation.
        /// </summary>
        public static void UnloadUnusedAssets()
        {
        }
    }

    // fields sent url-encoded in a POST body
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
    }

    public class WWW : IDisposable
    {
        static readonly HttpClient client = new HttpClient();
        volatile bool done;
        string failure;
        byte[] data = new byte[0];

        public WWW(string url) : this(url, null)
        {
        }

        public WWW(string url, WWWForm form)
        {
            this.url = url;
            Task.Run(async () =>
            {
                try
                {
                    using (HttpResponseMessage r = await (form == null ? client.GetAsync(url) : client.PostAsync(url, new FormUrlEncodedContent(form.fields))))
                    {
                        data = await r.Content.ReadAsByteArrayAsync();
                        if (!r.IsSuccessStatusCode)
                            failure = (int)r.StatusCode + " " + r.ReasonPhrase;
                    }
                }
                catch (Exception e)
                {
                    failure = e.Message;
                }
                done = true;
            });
        }

        public string url { get; }
        public bool isDone { get { return done; } }
        public string error { get { return done ? failure : null; } }
        public byte[] bytes { get { return done ? data : new byte[0]; } }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }
        /// <summary>
        /// The stub always hands back a new blank Texture2D, while Unity decodes the downloaded
        /// image.
        /// </summary>
        public Texture2D texture { get { return new Texture2D(); } }

        /// <summary>
        /// Disposing does not stop the request in this stub, whereas Unity's Dispose aborts a
        /// download that is still running.
        /// </summary>
        public void Dispose()
        {
        }

        public static string UnEscapeURL(string s, Encoding e) { return HttpUtility.UrlDecode(s, e); }
    }

    public enum KeyCode
    {
        None = 0,
        Space = 32,
        A = 97,
        D = 100,
        F = 102,
        G = 103,
        S = 115,
        V = 118,
        W = 119,
        Keypad1 = 257,
        Keypad2 = 258,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        Mouse0 = 323,
        Mouse1 = 324,
        Mouse2 = 325
    }

    // what the host delivered: SetKey between frames; "down" and "up" last one frame
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; set; }

        public static void SetKey(KeyCode key, bool pressed)
        {
            if (pressed && held.Add(key))
                down.Add(key);
            else if (!pressed && held.Remove(key))
                up.Add(key);
        }

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
        }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return down.Contains(KeyCode.Mouse0 + button); }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// The stub always gives a fixed 1136 by 640 size, while Unity reports the actual screen or
        /// window size.
        /// </summary>
        public static int width { get { return 1136; } }
        public static int height { get { return 640; } }
    }

    // the device is not there: every call does nothing and answers default
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args)
        {
        }

        public void Call(string methodName, params object[] args)
        {
        }

        public T Call<T>(string methodName, params object[] args) { return default(T); }

        public void CallStatic(string methodName, params object[] args)
        {
        }

        public T CallStatic<T>(string methodName, params object[] args) { return default(T); }
        // an object field (the current activity) is an object of the absent device, whose calls do nothing
        public T GetStatic<T>(string fieldName) { return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(fieldName) : default(T); }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1, m_Type2;

        /// <summary>
        /// Only the constructor that takes one type exists here. Unity also has constructors for
        /// two and three required types, and it adds the required components to a GameObject, which
        /// this stub does not do.
        /// </summary>
        public RequireComponent(Type requiredComponent)
        {
            m_Type0 = requiredComponent;
        }
    }

    public sealed class HideInInspector : Attribute
    {
    }
}
