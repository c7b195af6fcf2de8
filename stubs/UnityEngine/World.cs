// Stand-in for Unity's engine (UnityEngine): the world the player loop runs (objects, messages, activation,
// prefab copies, coroutines, timers, scene loads, the frame). Draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class World
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static bool building, quit, inEndPhase;
		internal static string pendingLevel;
		internal static List<Action> nextFrame = new List<Action>();

		// Game time in ticks of 1/600 s: a frame is 10 ticks (1/60 s), a fixed step 12 (0.02 s).
		internal const int FrameTicks = 10, FixedTicks = 12, TicksPerSecond = 600;
		internal static long ticks, fixedTicks, levelTicks;
		internal static int frame;

		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(MonoBehaviour b, string name, double at)> invokes = new List<(MonoBehaviour, string, double)>();
		static readonly List<(Object o, double at)> destroys = new List<(Object, double)>();

		internal static double Now { get { return (double)ticks / TicksPerSecond; } }

		// ---- messages ----

		const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		// The most derived method of that name and arity, of any visibility (an override is found once, where it is declared).
		static MethodInfo FindMethod(Type type, string name, int argc)
		{
			if (methods.TryGetValue((type, name, argc), out MethodInfo m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(AnyInstance).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argc && !x.IsGenericMethodDefinition);
			methods[(type, name, argc)] = m;
			return m;
		}

		/// <summary>Calls the named method if the behaviour has it; an exception is logged and the run goes on, as in Unity.</summary>
		internal static bool Send(MonoBehaviour b, string name, object[] args = null)
		{
			MethodInfo m = FindMethod(b.GetType(), name, args == null ? 0 : args.Length);
			if (m == null) return false;
			try
			{
				// A coroutine returned by a message on an inactive object is dropped without a
				// word. Unity refuses to start a coroutine on an inactive object and logs an
				// error.
				if (m.Invoke(b, args) is IEnumerator e && b.gameObject.activeInHierarchy) StartCoroutine(b, e);
			}
			catch (TargetInvocationException e) { LogException(e.InnerException); }
			return true;
		}

		internal static void LogException(Exception e)
		{
			string at = (e.StackTrace ?? "").Split('\n')[0].Trim();
			Host.Print(e.GetType().Name + ": " + e.Message + (at.Length > 0 ? " " + at : ""));
		}

		internal static void Guard(Action a)
		{
			try { a(); }
			catch (Exception e) { LogException(e); }
		}

		static IEnumerable<MonoBehaviour> Behaviours(GameObject go) { return go.components.OfType<MonoBehaviour>().ToArray(); }

		// Every behaviour that has had OnEnable (active and enabled), in creation order.
		static void ForEachLive(Action<MonoBehaviour> f)
		{
			foreach (GameObject go in objects.ToArray())
				foreach (MonoBehaviour b in Behaviours(go))
					if (b.live && !b.destroyed) f(b);
		}

		// ---- activation ----

		// Awake (once) then OnEnable, behaviour by behaviour, for one object that is active in the hierarchy.
		static void WakeObject(GameObject go)
		{
			foreach (MonoBehaviour b in Behaviours(go))
			{
				if (!go.activeInHierarchy) return;
				if (b.destroyed) continue;
				if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
				if (b.enabled && !b.live && !b.destroyed && go.activeInHierarchy) { b.live = true; Send(b, "OnEnable"); }
			}
		}

		static void WakeTree(GameObject go)
		{
			WakeObject(go);
			foreach (Transform child in go.transform)
				if (child.gameObject.activeInHierarchy) WakeTree(child.gameObject);
		}

		static void Disable(MonoBehaviour b, bool stopCoroutines)
		{
			if (!b.live) return;
			b.live = false;
			if (stopCoroutines) StopCoroutines(b, null);
			Send(b, "OnDisable");
		}

		static void SleepTree(GameObject go)
		{
			foreach (MonoBehaviour b in Behaviours(go)) Disable(b, true);
			foreach (Transform child in go.transform)
				if (child.gameObject.activeSelf) SleepTree(child.gameObject);
		}

		/// <summary>After SetActive or SetParent: messages for the subtree whose active state in the hierarchy changed.</summary>
		internal static void HierarchyChanged(GameObject go, bool wasActive)
		{
			if (building) return;
			bool now = go.activeInHierarchy;
			if (wasActive && !now) SleepTree(go);
			else if (!wasActive && now) WakeTree(go);
		}

		internal static void EnabledChanged(MonoBehaviour b)
		{
			if (building || !b.awoken || !b.gameObject.activeInHierarchy) return;
			if (b.enabled && !b.live) { b.live = true; Send(b, "OnEnable"); }
			else if (!b.enabled) Disable(b, false);
		}

		internal static void ComponentAdded(Component c)
		{
			if (!building && c is MonoBehaviour && c.gameObject.activeInHierarchy) WakeObject(c.gameObject);
		}

		// Unity's serialiser leaves a component's serialised list and array fields empty, not null.
		internal static void SerializerDefaults(Component c)
		{
			for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(AnyInstance))
				{
					if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.IsInitOnly || f.GetValue(c) != null) continue;
					Type ft = f.FieldType;
					if (ft.IsArray) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
					else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(ft));
				}
		}

		// ---- destruction ----

		internal static void DestroyLater(Object o, float seconds) { destroys.Add((o, Now + seconds)); }

		internal static void DestroyNow(Object o)
		{
			if (o is GameObject go)
			{
				Transform p = go.transform.parent;
				DestroyTree(go);
				if (p != null) p.children.Remove(go.transform);
			}
			else if (o is Transform) Debug.LogError("Can't destroy Transform component of '" + o.name + "'.");
			else if (o is Component c)
			{
				if (c is MonoBehaviour b) Unload(b);
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else o.destroyed = true;
		}

		static void Unload(MonoBehaviour b)
		{
			Disable(b, true);
			if (b.awoken && !b.destroyed) Send(b, "OnDestroy");
			StopCoroutines(b, null);
			CancelInvokes(b, null);
		}

		static void DestroyTree(GameObject go)
		{
			if (go.destroyed) return;
			foreach (MonoBehaviour b in Behaviours(go)) Unload(b);
			foreach (Transform child in go.transform) DestroyTree(child.gameObject);
			foreach (Component c in go.components) c.destroyed = true;
			go.destroyed = true;
			objects.Remove(go);
		}

		// ---- prefab copies ----

		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original is Component oc ? oc.gameObject : (GameObject)original;
			var map = new Dictionary<Object, Object>();
			var copies = new List<Component>();
			GameObject copy = CopyTree(src, null, map, copies);
			copy.name = src.name + "(Clone)";
			copy.transform.position = position ?? src.transform.position;
			copy.transform.rotation = rotation ?? src.transform.rotation;
			foreach (Component c in copies) Remap(c, map);
			if (!building && copy.activeInHierarchy) WakeTree(copy);
			return map[original];
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<Component> copies)
		{
			var go = new GameObject(src.name) { tag = src.tag, layer = src.layer, active = src.active };
			Transform t = go.transform, st = src.transform;
			t.localPosition = st.localPosition;
			t.localRotation = st.localRotation;
			t.localScale = st.localScale;
			if (parent != null) { t.parentTr = parent; parent.children.Add(t); }
			map[src] = go;
			map[st] = t;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				var cc = (Component)c.ShallowCopy();
				cc.go = go;
				if (cc is MonoBehaviour b) b.awoken = b.live = b.started = false;
				go.components.Add(cc);
				map[c] = cc;
				copies.Add(cc);
			}
			foreach (Transform child in st) CopyTree(child.gameObject, t, map, copies);
			return go;
		}

		// Points the copy's references into the original hierarchy at their copies; arrays and lists are copied too.
		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(AnyInstance))
				{
					object v = f.GetValue(c);
					if (v is Object o) { if (map.TryGetValue(o, out Object r)) f.SetValue(c, r); }
					else if (v is Array a)
					{
						var na = (Array)a.Clone();
						for (int i = 0; i < na.Length; i++)
							if (na.GetValue(i) is Object e && map.TryGetValue(e, out Object r)) na.SetValue(r, i);
						f.SetValue(c, na);
					}
					else if (v is IList l && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
					{
						var nl = (IList)Activator.CreateInstance(v.GetType());
						foreach (object e in l) nl.Add(e is Object eo && map.TryGetValue(eo, out Object r) ? r : e);
						f.SetValue(c, nl);
					}
				}
		}

		// ---- coroutines and timers ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var co = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(co);
			Step(co);
			return co;
		}

		static void Step(Coroutine co)
		{
			bool more;
			try { more = co.routine.MoveNext(); }
			catch (Exception e) { LogException(e); more = false; }
			if (co.done) return;
			if (!more) { co.done = true; return; }
			object y = co.routine.Current;
			co.wait = y;
			co.yieldFrame = frame;
			co.yieldInEnd = inEndPhase;
			if (y is WaitForSeconds w) co.resumeAt = Now + w.seconds;
			else if (y is IEnumerator inner) co.wait = StartCoroutine(co.owner, inner);
		}

		static bool Ready(Coroutine co, bool endPhase)
		{
			object y = co.wait;
			if (y is WaitForEndOfFrame) return endPhase && (co.yieldFrame < frame || !co.yieldInEnd);
			if (endPhase) return false;
			if (y is Coroutine inner) return inner.done;
			if (co.yieldFrame >= frame) return false;
			if (y is WaitForSeconds) return Now + 1e-9 >= co.resumeAt;
			if (y is WWW www) return www.isDone;
			return true;
		}

		static void RunCoroutines(bool endPhase)
		{
			inEndPhase = endPhase;
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (!co.done && co.owner.destroyed) co.done = true;
				if (!co.done && Ready(co, endPhase)) Step(co);
			}
			coroutines.RemoveAll(c => c.done);
			inEndPhase = false;
		}

		internal static void StopCoroutines(MonoBehaviour b, IEnumerator routine)
		{
			foreach (Coroutine co in coroutines)
				if (co.owner == (object)b && (routine == null || co.routine == routine)) co.done = true;
		}

		internal static void AddInvoke(MonoBehaviour b, string name, float t) { invokes.Add((b, name, Now + t)); }
		internal static void CancelInvokes(MonoBehaviour b, string name) { invokes.RemoveAll(i => i.b == (object)b && (name == null || i.name == name)); }

		static void RunTimers()
		{
			foreach (var inv in invokes.ToArray())
			{
				if (Now + 1e-9 < inv.at || !invokes.Remove(inv)) continue;
				if (!inv.b.destroyed && !Send(inv.b, inv.name))
					Debug.LogError("Trying to Invoke method: " + inv.b.GetType().Name + "." + inv.name + " couldn't be called.");
			}
			foreach (var d in destroys.ToArray())
				if (Now + 1e-9 >= d.at && destroys.Remove(d)) Object.Destroy(d.o);
		}

		// ---- scenes, quit, reset ----

		internal static void LoadScene(string name)
		{
			if (!scenes.TryGetValue(name, out Action build))
			{
				Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parent == null && !go.dontDestroy && !go.template) DestroyNow(go);
			building = true;
			try { build(); }
			finally { building = false; }
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy) WakeObject(go);
			levelTicks = ticks;
		}

		internal static void Quit()
		{
			if (quit) return;
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy)
					foreach (MonoBehaviour b in Behaviours(go))
						if (b.awoken && !b.destroyed) Send(b, "OnApplicationQuit");
			// After OnApplicationQuit no OnDisable or OnDestroy follows here. Unity sends both as
			// it tears the scene down on quit.
			quit = true;
		}

		internal static void Reset()
		{
			foreach (GameObject go in objects)
			{
				foreach (Component c in go.components) c.destroyed = true;
				go.destroyed = true;
			}
			objects.Clear();
			coroutines.Clear();
			invokes.Clear();
			destroys.Clear();
			nextFrame.Clear();
			Physics2D.pairs.Clear();
			pendingLevel = null;
			building = quit = inEndPhase = false;
			ticks = fixedTicks = levelTicks = 0;
			frame = 0;
		}

		// ---- the frame ----

		static void RunStarts()
		{
			ForEachLive(b => { if (!b.started) { b.started = true; Send(b, "Start"); } });
		}

		internal static void RunFrame()
		{
			if (quit) return;
			frame++;
			ticks += FrameTicks;
			// Each frame advances exactly 1/60 s of game time and deltaTime never varies. In Unity
			// both follow the real time that has passed.
			Time.deltaTime = 1f / 60f;
			Input.BeginFrame();
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadScene(level);
			}
			List<Action> actions = nextFrame;
			nextFrame = new List<Action>();
			foreach (Action a in actions) Guard(a);
			RunStarts();
			while (fixedTicks + FixedTicks <= ticks)
			{
				fixedTicks += FixedTicks;
				Time.deltaTime = (float)FixedTicks / TicksPerSecond;
				ForEachLive(b => { if (b.started) Send(b, "FixedUpdate"); });
				Physics2D.Step(Time.deltaTime);
				Time.deltaTime = 1f / 60f;
			}
			RunStarts();
			// Only behaviours live when the pass begins get this frame's Update; one enabled during it waits for the next.
			var updating = new List<MonoBehaviour>();
			ForEachLive(updating.Add);
			foreach (MonoBehaviour b in updating)
				if (b.live && !b.destroyed)
				{
					if (!b.started) { b.started = true; Send(b, "Start"); }
					Send(b, "Update");
				}
			// No LateUpdate is sent anywhere in this frame, though Unity calls it after every
			// Update.
			RunCoroutines(false);
			RunTimers();
			RunCoroutines(true);
		}
	}
}
