// The host side of the plain Unity stand-in: frames, scenes, prefabs, messages, invokes and input.
// It is the stand-in's own part, for the example and the tests; not Unity's own code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float FrameSeconds = 0.02f;
		/// <summary>The same step in double, so that scaled time adds up without float drift.</summary>
		const double StepSeconds = 0.02;
		/// <summary>Where the engine's lines go: Debug.Log, missing receivers, exceptions, LoadLevel, OpenURL, Quit.</summary>
		public static Action<string> Output = Console.WriteLine;
		public static bool quit;
		public static string scene;
		internal static string pendingLevel;
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<MonoBehaviour> fresh = new List<MonoBehaviour>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<GameObject, double> doomed = new Dictionary<GameObject, double>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static double fixedDue;

		internal class Pending { public MonoBehaviour target; public string method; public double due; public float rate; }
		class Routine { public MonoBehaviour target; public string method; public IEnumerator body; public double due; public bool stopped; }

		public static void Log(string line) => Output(line);

		/// <summary>Registers the code that builds a scene, for Application.LoadLevel.</summary>
		public static void Register(string name, Action builder) => builders[name] = builder;

		/// <summary>Removes every scene object and builds the named scene; prefs and time scale stay.</summary>
		public static void Load(string name)
		{
			foreach (var go in Objects()) go.destroyed = true;
			roots.Clear(); fresh.Clear(); invokes.Clear(); routines.Clear(); doomed.Clear();
			Physics.Forget();
			scene = name;
			pendingLevel = null;
			builders[name]();
			Wake();
		}

		/// <summary>Host side: resets the clock, the random draws and the input for a new run.</summary>
		public static void Reset(int seed)
		{
			Time.now = 0; fixedDue = 0; Time.timeScale = 1; quit = false;
			Random.rng = new System.Random(seed);
			Input.clicked = false; Input.key = KeyCode.None; Input.touches = new Touch[0];
			Input.mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
		}

		/// <summary>Makes an object that the host keeps outside the scene: it runs nothing and no search finds it.</summary>
		public static GameObject Prefab(string name) => new GameObject(name, false) { prefab = true };

		/// <summary>The scene's objects, parents before children.</summary>
		public static List<GameObject> Objects()
		{
			var all = new List<GameObject>();
			void Add(GameObject go)
			{
				all.Add(go);
				foreach (var child in go.transform.children.ToArray()) Add(child.gameObject);
			}
			foreach (var root in roots.ToArray()) Add(root);
			return all;
		}

		/// <summary>Clicks at the object as the player would: the mouse goes to it and the button goes down for one frame.</summary>
		public static void Click(GameObject go)
		{
			var cam = Camera.main;
			var body = go.GetComponent<Collider>();
			if (cam != null && body != null)
			{
				// The centre, or else the first point of a 5 x 5 grid over the object that nothing in front hides.
				body.Bounds(out Vector3 min, out Vector3 max);
				Input.mousePosition = cam.WorldToScreenPoint(go.transform.position);
				for (int i = -1; i < 25; i++)
				{
					Vector3 p = i < 0 ? go.transform.position : new Vector3(min.x + (max.x - min.x) * (0.1f + 0.2f * (i % 5)), min.y + (max.y - min.y) * (0.1f + 0.2f * (i / 5)), go.transform.position.z);
					Vector3 screen = cam.WorldToScreenPoint(p);
					if (Physics.Raycast(cam.ScreenPointToRay(screen), out RaycastHit hit) && hit.collider == body) { Input.mousePosition = screen; break; }
				}
			}
			Input.clicked = true;
			Frame();
		}

		public static void Key(KeyCode key)
		{
			Input.key = key;
			Frame();
		}

		/// <summary>Runs frames of 0.02 s of real time for that many seconds.</summary>
		public static void Wait(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / FrameSeconds) && !quit; i++) Frame();
		}

		/// <summary>One frame: fixed steps, the click, Update, the invokes and waits that are due, the destroys.</summary>
		public static void Frame()
		{
			Wake();
			Time.now += StepSeconds * Time.timeScale;
			while (fixedDue + StepSeconds <= Time.now + 1e-6)
			{
				fixedDue += StepSeconds;
				var objects = Objects();
				Physics.Move(objects);
				Wake();
				Each(objects, "FixedUpdate");
				Physics.Triggers();
			}
			if (Input.clicked && Camera.main is Camera cam && Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out RaycastHit hit))
				Message(hit.collider.gameObject, "OnMouseDown", null);
			Wake();
			Each(Objects(), "Update");
			RunInvokes();
			RunRoutines();
			foreach (var go in doomed.Where(d => d.Value <= Time.now + 1e-6).Select(d => d.Key).ToList()) Remove(go);
			Input.clicked = false;
			Input.key = KeyCode.None;
			Input.touches = new Touch[0];
			Settle();
		}

		/// <summary>Carries out a LoadLevel that was asked for.</summary>
		public static void Settle()
		{
			if (pendingLevel != null) Load(pendingLevel);
		}

		static void Each(List<GameObject> objects, string message)
		{
			foreach (var go in objects)
				foreach (var c in go.components.ToArray())
					if (c is MonoBehaviour mb && mb.started && mb.enabled && go.activeInHierarchy) Call(mb, message, null);
		}

		/// <summary>Awake for new behaviours on active objects, then Start for the enabled ones.</summary>
		internal static void Wake()
		{
			for (int i = 0; i < fresh.Count; i++)
			{
				var mb = fresh[i];
				if (mb.gameObject.destroyed) { fresh.RemoveAt(i--); continue; }
				if (!mb.gameObject.activeInHierarchy) continue;
				if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake", null); }
				if (mb.enabled && !mb.started)
				{
					mb.started = true;
					fresh.Remove(mb);
					i = -1;
					Call(mb, "Start", null);
				}
			}
		}

		internal static void Awaken(GameObject go)
		{
			foreach (var mb in fresh.ToArray())
				if (!mb.awoken && mb.gameObject.activeInHierarchy && Below(mb.gameObject, go)) { mb.awoken = true; Call(mb, "Awake", null); }
		}

		static bool Below(GameObject go, GameObject top)
		{
			for (Transform t = go.transform; t != null; t = t.parent) if (t.gameObject == top) return true;
			return false;
		}

		static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out var m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			return methods[(type, name)] = m;
		}

		/// <summary>Calls the named method if the behaviour has it; an exception is printed, as Unity logs it, and the run goes on.</summary>
		static bool Call(MonoBehaviour mb, string name, object[] args)
		{
			var m = Method(mb.GetType(), name);
			if (m == null) return false;
			var ps = m.GetParameters();
			object[] values = ps.Length == 0 ? null : new[] { args == null || args[0] == null ? null : Convert(args[0], ps[0].ParameterType) };
			Guard(() => m.Invoke(mb, values));
			return true;
		}

		static object Convert(object value, Type type) =>
			type.IsInstanceOfType(value) ? value : System.Convert.ChangeType(value, type);

		internal static void Guard(Action action)
		{
			try { action(); }
			catch (Exception e)
			{
				if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
				var frame = new System.Diagnostics.StackTrace(e).GetFrame(0)?.GetMethod();
				Log($"{e.GetType().Name}: {e.Message} ({frame?.DeclaringType?.Name}.{frame?.Name})");
			}
		}

		/// <summary>An engine message (OnTriggerEnter, OnMouseDown) to the enabled behaviours of an active object.</summary>
		internal static void Message(GameObject go, string name, object value)
		{
			if (!go.activeInHierarchy) return;
			foreach (var c in go.components.ToArray())
				if (c is MonoBehaviour mb && mb.enabled) Call(mb, name, new[] { value });
		}

		internal static void Send(GameObject go, string name, object value, bool hasValue)
		{
			bool received = false;
			if (go.activeInHierarchy)
				foreach (var c in go.components.ToArray())
					if (c is MonoBehaviour mb) received |= Call(mb, name, hasValue ? new[] { value } : null);
			if (!received) Log($"SendMessage {name} has no receiver! ({go.name})");
		}

		internal static void Invoke(MonoBehaviour mb, string name, float time, float rate)
		{
			invokes.Add(new Pending { target = mb, method = name, due = Time.now + time, rate = rate });
		}

		static void RunInvokes()
		{
			foreach (var call in invokes.Where(c => c.due <= Time.now + 1e-6).OrderBy(c => c.due).ToList())
			{
				if (!invokes.Contains(call)) continue;
				if (call.target.gameObject.destroyed) { invokes.Remove(call); continue; }
				if (call.rate < 0) invokes.Remove(call);
				else call.due += call.rate;
				if (!Call(call.target, call.method, null)) Log($"Trying to Invoke method: {call.target.GetType().Name}.{call.method} couldn't be called.");
			}
		}

		internal static void StartCoroutine(MonoBehaviour mb, string name)
		{
			var m = Method(mb.GetType(), name);
			var r = new Routine { target = mb, method = name, body = (IEnumerator)m.Invoke(mb, null) };
			routines.Add(r);
			Step(r);
		}

		internal static void StopCoroutine(MonoBehaviour mb, string name)
		{
			foreach (var r in routines.Where(r => r.target == mb && r.method == name).ToList())
			{
				r.stopped = true;
				routines.Remove(r);
			}
		}

		static void Step(Routine r)
		{
			bool more = false;
			Guard(() => more = r.body.MoveNext());
			if (!more || r.stopped) { routines.Remove(r); return; }
			r.due = Time.now + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
		}

		static void RunRoutines()
		{
			foreach (var r in routines.Where(r => r.due <= Time.now + 1e-6).ToList())
				if (r.target.gameObject.destroyed) routines.Remove(r);
				else if (!r.stopped) Step(r);
		}

		internal static void Destroy(Object obj, float t)
		{
			var go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go == null || go.destroyed) return;
			double due = t <= 0 ? double.MinValue : Time.now + t;
			if (!doomed.TryGetValue(go, out double was) || due < was) doomed[go] = due;
		}

		static void Remove(GameObject go)
		{
			doomed.Remove(go);
			if (go.destroyed) return;
			foreach (var child in go.transform.children.ToArray()) Remove(child.gameObject);
			go.destroyed = true;
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			roots.Remove(go);
			invokes.RemoveAll(c => c.target.gameObject == go);
			routines.RemoveAll(r => r.target.gameObject == go);
		}

		/// <summary>Copies the object with its children and components; references into its hierarchy point at the copy's.</summary>
		internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<object, object>();
			GameObject Copy(GameObject from, Transform parent)
			{
				var to = new GameObject(from.name, false) { tag = from.tag, layer = from.layer, activeSelf = from.activeSelf };
				map[from] = to;
				map[from.transform] = to.transform;
				if (parent != null) to.transform.parent = parent;
				to.transform.localPosition = from.transform.localPosition;
				to.transform.localRotation = from.transform.localRotation;
				to.transform.localScale = from.transform.localScale;
				foreach (var c in from.components)
					if (!(c is Transform)) map[c] = to.AddComponent(c.GetType());
				foreach (var child in from.transform.children) Copy(child.gameObject, to.transform);
				return to;
			}
			var clone = Copy(original, null);
			clone.name = original.name + "(Clone)";
			roots.Add(clone);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (var pair in map.ToList())
				if (pair.Key is Component from && !(from is Transform))
					for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
						foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							if (f.DeclaringType != typeof(MonoBehaviour) && !f.IsInitOnly) f.SetValue(pair.Value, Remap(f.GetValue(from), map));
			Awaken(clone);
			return clone;
		}

		static object Remap(object value, Dictionary<object, object> map)
		{
			if (value == null) return null;
			if (map.TryGetValue(value, out var copy)) return copy;
			if (value is Array array)
			{
				var to = (Array)array.Clone();
				for (int i = 0; i < to.Length; i++) to.SetValue(Remap(array.GetValue(i), map), i);
				return to;
			}
			return value;
		}
	}
}
