// Stand-in for the Unity engine's player loop: runs the frames (Start, FixedUpdate, Update, coroutines, LateUpdate,
// OnGUI), destroys at the end of a frame, loads scenes through the loader that the example registers, and takes
// the example's input. Not Unity API: the example and the tests drive the game through this class.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static bool buildingPrefab;
		internal static MonoBehaviour current;
		static List<Action> later = new List<Action>();
		static int pendingLevel = -1;
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>Builds scene n; registered by the example.</summary>
		public static Action<int> SceneLoader;
		/// <summary>Where every printed line goes (the console unless a test listens).</summary>
		public static Action<string> Output = Console.WriteLine;
		public static bool Android;
		public static int Dpi = 320;
		public static string PrefsFile = "playerprefs.txt";
		public static int FrameCount;
		/// <summary>What the last frame drew: "texture NAME x y w h", "button x y w h", "label TEXT x y".</summary>
		public static List<string> Drawn = new List<string>();

		public static void Print(string line) { Output(line); }
		public static void Later(Action action) { later.Add(action); }

		/// <summary>Objects made inside build are prefabs: out of the scene until instantiated.</summary>
		public static GameObject Prefab(Func<GameObject> build)
		{
			buildingPrefab = true;
			try { return build(); } finally { buildingPrefab = false; }
		}

		/// <summary>Clears the scene and the engine's clock and input, then loads scene n at once.</summary>
		public static void Start(int level)
		{
			foreach (GameObject g in objects.ToArray()) DestroyNow(g);
			objects.Clear(); coroutines.Clear(); later.Clear(); destroyQueue.Clear();
			pendingLevel = -1; Time.now = 0; FrameCount = 0;
			Input.Clear();
			PlayerPrefs.values = null;
			Load(level);
		}

		public static void Frames(int count) { for (int i = 0; i < count; i++) Frame(); }

		public static void Frame()
		{
			FrameCount++;
			Time.now += Time.deltaTime;
			Input.BeginFrame();
			Action[] due = later.ToArray();
			later.Clear();
			foreach (Action a in due) Guard(a);
			foreach (MonoBehaviour s in Scripts().Where(s => !s.started).ToArray())
			{
				s.started = true;
				Invoke(s, "Start");
			}
			// FixedUpdate runs exactly once per frame here, just before Update, whatever deltaTime
			// is. Unity instead runs it zero or more times per frame on a fixed time step.
			foreach (string phase in new[] { "FixedUpdate", "Update" }) foreach (MonoBehaviour s in Scripts()) Invoke(s, phase);
			foreach (Coroutine c in coroutines.ToArray()) if (c.resumeAt <= Time.now + 1e-4 && c.lastFrame != FrameCount) Step(c);
			coroutines.RemoveAll(c => c.done);
			foreach (MonoBehaviour s in Scripts()) Invoke(s, "LateUpdate");
			Drawn = new List<string>();
			GUI.color = Color.white;
			// Each script's OnGUI is called once per frame here. Unity calls it several times per
			// frame, once for each GUI event such as layout and repaint.
			foreach (MonoBehaviour s in Scripts().OrderBy(s => s.guiDepth)) Invoke(s, "OnGUI");
			foreach (Object o in destroyQueue.ToArray()) DestroyNow(o);
			destroyQueue.Clear();
			Input.EndFrame();
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				pendingLevel = -1;
				foreach (GameObject g in objects.ToArray()) if (!g.transform.root.gameObject.kept) DestroyNow(g);
				Load(level);
			}
		}

		static void Load(int level)
		{
			Application.loadedLevel = level;
			Print("[scene] " + level);
			if (SceneLoader != null) SceneLoader(level);
		}

		internal static void LoadLevel(int level) { pendingLevel = level; }

		internal static IEnumerable<GameObject> Live() { return objects.Where(g => !g.destroyed && !g.prefab).ToArray(); }

		static List<MonoBehaviour> Scripts()
		{
			return Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components.ToArray()).OfType<MonoBehaviour>()
				.Where(s => s && s.enabled).ToList();
		}

		static void Invoke(MonoBehaviour s, string name)
		{
			if (!s || !s.enabled || (!s.started && name != "Start")) return;
			MethodInfo m = FindMethod(s.GetType(), name);
			if (m == null) return;
			current = s;
			Call(s, m, null);
			current = null;
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			return methods[key] = m;
		}

		internal static object Convert(object value, Type type)
		{
			if (value == null || type.IsInstanceOfType(value)) return value;
			return System.Convert.ChangeType(value, type);
		}

		internal static void Call(object target, MethodInfo m, object[] args)
		{
			try { m.Invoke(target, args); }
			catch (TargetInvocationException e) { Error(target.GetType().Name + "." + m.Name, e.InnerException); }
		}

		static void Guard(Action a)
		{
			try { a(); } catch (Exception e) { Error("Later", e); }
		}

		static void Error(string where, Exception e) { Print("[error] " + where + ": " + e.GetType().Name + ": " + e.Message); }

		internal static void Step(Coroutine c)
		{
			c.lastFrame = FrameCount;
			if (!c.owner || !c.owner.gameObject.activeInHierarchy) { c.done = true; return; }
			try
			{
				if (!c.routine.MoveNext()) { c.done = true; return; }
			}
			catch (Exception e) { Error(c.owner.GetType().Name + " coroutine", e); c.done = true; return; }
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.resumeAt = Time.now + (wait == null ? 0 : wait.seconds);
		}

		internal static void DestroyNow(Object o)
		{
			o.destroyed = true;
			GameObject g = o as GameObject;
			if (!ReferenceEquals(g, null))
			{
				foreach (Transform child in g.transform) DestroyNow(child.gameObject);
				foreach (Component c in g.components) c.destroyed = true;
				if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
				objects.Remove(g);
			}
			else if (o is Component) ((Component)o).gameObject.components.Remove((Component)o);
		}

		/// <summary>Instantiate: copies the tree with its components; references inside the tree point to the copies.</summary>
		internal static GameObject Copy(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject root = CopyTree(original, null, map);
			root.name = original.name + "(Clone)";
			foreach (Component c in map.Values.OfType<Component>().Where(c => !(c is Transform)))
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object v = f.GetValue(c);
						Object mapped;
						if (v is Object && map.TryGetValue((Object)v, out mapped)) f.SetValue(c, mapped);
						else if (v is Object[])
						{
							Array a = (Array)((Array)v).Clone();
							for (int i = 0; i < a.Length; i++) if (a.GetValue(i) is Object && map.TryGetValue((Object)a.GetValue(i), out mapped)) a.SetValue(mapped, i);
							f.SetValue(c, a);
						}
					}
			return root;
		}

		static GameObject CopyTree(GameObject g, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(g.name);
			copy.activeSelf = g.activeSelf;
			map[g] = copy;
			map[g.transform] = copy.transform;
			copy.transform.localPosition = g.transform.localPosition;
			copy.transform.localRotation = g.transform.localRotation;
			copy.transform.localScale = g.transform.localScale;
			if (parent != null) copy.transform.Attach(parent);
			MethodInfo clone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
			foreach (Component c in g.components.Where(c => !(c is Transform)))
			{
				// MemberwiseClone shares lists and other reference fields between the original and
				// the clone, and it copies every private field as it is. Unity builds the clone
				// from serialized fields instead, giving the clone its own copies of lists and
				// arrays.
				Component cc = (Component)clone.Invoke(c, null);
				cc.gameObject = copy;
				if (cc is MonoBehaviour) ((MonoBehaviour)cc).started = false;
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in g.transform) CopyTree(child.gameObject, copy.transform, map);
			return copy;
		}

		// Input fed by the example, in GUI points (top-left origin).
		public static void Click(float x, float y) { Input.click = new Vector2(x, y); }
		public static void TouchDown(float x, float y, int id) { Input.Down(id, new Vector2(x, Screen.height - y)); }
		public static void TouchUp(int id) { Input.Up(id); }
		public static void SetAxis(string name, float value) { Input.axes[name] = value; }
		public static void PressKey(KeyCode key) { Input.keys.Add(key); }
		public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }
		public static void SetFrameRate(float fps) { Time.deltaTime = 1 / fps; }
	}
}
