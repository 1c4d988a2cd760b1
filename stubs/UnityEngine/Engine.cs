// Stand-in for the Unity engine's player loop, which a host (example/, the tests) drives: frames of a
// fixed 1/30 s step, the MonoBehaviour lifecycle, coroutines, Instantiate/Destroy, scene loading and
// the console that a person follows a run on. Not part of Unity's API: the host's side of it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 1f / 30f;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
		static List<Action> later = new List<Action>();
		internal static bool buildingTemplate, loading;
		internal static string pendingLevel;
		internal static int frame;

		/// <summary>Lines printed for a person to follow a run (kept while a test sets Record).</summary>
		public static readonly List<string> Output = new List<string>();
		/// <summary>Exceptions that scripts threw (the engine logs them and goes on, as Unity does).</summary>
		public static readonly List<string> Errors = new List<string>();
		public static bool Echo = true, Record;

		/// <summary>Host input: the 3D object under the pointer, the pointer's screen position, the button.</summary>
		public static GameObject PointerTarget;
		public static Vector3 PointerPosition = new Vector3(480, 320, 0);
		public static bool PointerDown;
		internal static int pointerDownFrame = -1;
		static bool pointerWasDown;
		/// <summary>Host setting: the phone has no network, so every WWW fails.</summary>
		public static bool Offline;

		public static void Print(string line)
		{
			if (Record) Output.Add(line);
			if (Echo) Console.WriteLine(line);
		}

		/// <summary>Clears every object, coroutine and cache, and sets the clock back to 0.</summary>
		public static void Reset()
		{
			objects.Clear(); behaviours.Clear(); coroutines.Clear(); pendingDestroy.Clear(); later.Clear();
			Output.Clear(); Errors.Clear();
			pendingLevel = null; frame = 0; Time.time = 0;
			PointerTarget = null; PointerDown = pointerWasDown = false; pointerDownFrame = -1; Offline = false;
			Resources.cache.Clear();
			PlayerPrefs.loadedFrom = null;
			Application.loadedLevelName = null;
			UICamera.ResetStatics();
			// The store's state: its assets, the test's grants and the scripts' subscriptions.
			Soomla.Store.SoomlaStore.Assets = null;
			Soomla.Store.StoreInventory.balances.Clear();
			foreach (FieldInfo f in typeof(Soomla.Store.StoreEvents).GetFields(BindingFlags.Static | BindingFlags.NonPublic))
				if (typeof(Delegate).IsAssignableFrom(f.FieldType)) f.SetValue(null, null);
		}

		public static void LoadScene(string name)
		{
			foreach (GameObject g in objects.ToArray())
				if (g.transform.parent == null && !g.keep && !g.destroyed) DestroyNow(g);
			Application.loadedLevelName = name;
			string text = Resources.ReadText("Scenes/" + name);
			// A name with no description loads as an empty scene, after the old scene's objects
			// are already destroyed. Unity's LoadLevel instead logs an error for a level that is
			// not in the build and leaves the current scene in place.
			if (text == null) { Print("[scene] " + name + " (no description: an empty scene)"); return; }
			SceneLoader.Build(text, false);
		}

		public static void Step(int frames)
		{
			for (int i = 0; i < frames; i++) Step();
		}

		public static void Run(float seconds)
		{
			Step(Mathf.CeilToInt(seconds / FrameTime - 0.001f));
		}

		public static void Step()
		{
			frame++;
			Time.time += FrameTime;
			// The button went down since the last frame: GetMouseButtonDown for this frame.
			if (PointerDown != pointerWasDown) { pointerWasDown = PointerDown; if (PointerDown) pointerDownFrame = frame; }
			foreach (Action a in later.ToArray())
			{
				later.Remove(a);
				try { a(); } catch (Exception e) { Debug.LogException(e); }
			}
			// A behaviour added during the Start pass gets its Start before the frame's Updates too.
			for (bool any = true; any; )
			{
				any = false;
				foreach (MonoBehaviour mb in behaviours.ToArray())
					if (!mb.started && mb.awoken && !mb.destroyed && mb.isActiveAndEnabled) { mb.started = any = true; Call(mb, "Start"); }
			}
			// FixedUpdate runs exactly once per 1/30 s frame here, ahead of Update, whereas Unity
			// runs it on its own fixed step (0.02 s by default), which can give zero or several
			// calls in one frame.
			Each("FixedUpdate");
			Each("Update");
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done || co.frame == frame) continue;
				if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { co.done = true; continue; }
				if (Ready(co)) { co.wait = null; Advance(co); }
			}
			coroutines.RemoveAll(c => c.done);
			Each("LateUpdate");
			foreach (var p in pendingDestroy.ToArray())
				if (p.Value <= Time.time) { pendingDestroy.Remove(p); DestroyNow(p.Key); }
			behaviours.RemoveAll(b => b.destroyed);
			if (pendingLevel != null) { string l = pendingLevel; pendingLevel = null; LoadScene(l); }
		}

		static void Each(string method)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (mb.started && !mb.destroyed && mb.isActiveAndEnabled) Call(mb, method);
		}

		/// <summary>A phone service's answer (a plug-in's callback): it comes at the start of the next frame.</summary>
		internal static void Later(Action answer) { later.Add(answer); }

		/// <summary>The player comes back to the game (false) or leaves it (true).</summary>
		public static void Pause(bool paused)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (!mb.destroyed && mb.isActiveAndEnabled) Call(mb, "OnApplicationPause", paused);
		}

		/// <summary>A button press: the handler METHOD called by name on the object NAME.</summary>
		public static bool Send(string objectName, string method, string arg)
		{
			GameObject go = GameObject.Find(objectName);
			if (go == null) { Print("[host] no active object " + objectName); return false; }
			foreach (Component c in go.components.ToArray())
			{
				var mb = c as MonoBehaviour;
				if (mb == null) continue;
				MethodInfo m = FindMethod(mb.GetType(), method);
				if (m == null) continue;
				ParameterInfo[] ps = m.GetParameters();
				object value = ps.Length == 1 && arg != null ? Convert.ChangeType(arg, ps[0].ParameterType) : null;
				Send(mb, method, value);
				return true;
			}
			Print("[host] " + objectName + " has no " + method);
			return false;
		}

		// ---- scripts' methods by name ----
		static readonly Dictionary<Type, Dictionary<string, MethodInfo>> methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();

		internal static MethodInfo FindMethod(Type type, string name)
		{
			Dictionary<string, MethodInfo> byName;
			if (!methods.TryGetValue(type, out byName)) methods[type] = byName = new Dictionary<string, MethodInfo>();
			MethodInfo found;
			if (byName.TryGetValue(name, out found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1) { found = m; break; }
			byName[name] = found;
			return found;
		}

		internal static bool Call(MonoBehaviour mb, string name) { return Send(mb, name, null); }
		internal static bool Call(MonoBehaviour mb, string name, object value) { return Send(mb, name, value); }

		internal static bool Send(MonoBehaviour mb, string name, object value)
		{
			MethodInfo m = FindMethod(mb.GetType(), name);
			if (m == null) return false;
			try
			{
				object r = m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { value });
				if (r is IEnumerator) StartCoroutine(mb, (IEnumerator)r);
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			return true;
		}

		internal static void Activate(MonoBehaviour mb)
		{
			if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
			if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
		}

		// ---- coroutines ----
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var co = new Coroutine { owner = owner };
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				co.done = true;
				return co;
			}
			co.stack.Push(routine);
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		static void Advance(Coroutine co)
		{
			co.frame = frame;
			while (!co.done)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); co.done = true; return; }
				if (!more)
				{
					co.stack.Pop();
					if (co.stack.Count == 0) co.done = true;
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator) { co.stack.Push((IEnumerator)y); continue; }
				co.wait = y;
				if (y is WaitForSeconds) co.resumeAt = Time.time + ((WaitForSeconds)y).seconds - 0.0001f;
				return;
			}
		}

		static bool Ready(Coroutine co)
		{
			object w = co.wait;
			if (w is WaitForSeconds) return Time.time >= co.resumeAt;
			if (w is Coroutine) return ((Coroutine)w).done;
			if (w is WWW) return ((WWW)w).isDone;
			return true;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine co in coroutines) if (co.owner == (object)owner) co.done = true;
		}





		// ---- objects ----
		internal static IEnumerable<GameObject> Hierarchy(GameObject root)
		{
			yield return root;
			foreach (Transform c in root.transform.children.ToArray())
				foreach (GameObject g in Hierarchy(c.gameObject)) yield return g;
		}

		/// <summary>True for the engine's and the plug-ins' parts, which blank objects supply on request.</summary>
		internal static bool IsPart(Type type)
		{
			return type.Assembly == typeof(Engine).Assembly && typeof(Component).IsAssignableFrom(type)
				&& !type.IsAbstract && type != typeof(Transform) && !typeof(MonoBehaviour).IsAssignableFrom(type) || IsPlugInScript(type);
		}

		// Plug-in scripts (NGUI's widgets) are MonoBehaviours of this assembly too.
		static bool IsPlugInScript(Type type)
		{
			return type.Assembly == typeof(Engine).Assembly && typeof(MonoBehaviour).IsAssignableFrom(type) && !type.IsAbstract;
		}

		internal static void Destroy(Object obj, float t)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			pendingDestroy.Add(new KeyValuePair<Object, float>(obj, t > 0 ? Time.time + t : 0));
		}

		internal static void DestroyNow(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			var go = obj as GameObject;
			if (go != null)
			{
				var all = new List<GameObject>(Hierarchy(go));
				foreach (GameObject g in all)
					foreach (Component c in g.components.ToArray()) DestroyComponent(c, g.activeInHierarchy);
				foreach (GameObject g in all) { g.destroyed = true; objects.Remove(g); }
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				return;
			}
			var comp = obj as Component;
			if (comp != null) { DestroyComponent(comp, comp.gameObject.activeInHierarchy); comp.gameObject.components.Remove(comp); }
			else obj.destroyed = true;
		}

		static void DestroyComponent(Component c, bool active)
		{
			var mb = c as MonoBehaviour;
			if (mb != null && mb.awoken)
			{
				if (active && mb.enabled) Call(mb, "OnDisable");
				Call(mb, "OnDestroy");
				StopCoroutines(mb);
			}
			c.destroyed = true;
		}

		/// <summary>Instantiate: the object (or a component's object) with its children, tag and parts.</summary>
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			bool was = buildingTemplate;
			buildingTemplate = false;
			GameObject copy = CopyTree(src, null, map);
			buildingTemplate = was;
			copy.name = src.name + "(Clone)";
			if (position.HasValue) { copy.transform.position = position.Value; copy.transform.rotation = rotation.Value; }
			foreach (var p in map)
				if (p.Value is MonoBehaviour && p.Value.GetType().Assembly != typeof(Engine).Assembly) CopyFields(p.Key, p.Value, map);
				else if (p.Value is Component && !(p.Value is Transform)) Remap(p.Value, map);
			foreach (GameObject g in Hierarchy(copy))
				if (g.activeInHierarchy)
					foreach (Component c in g.components.ToArray())
						if (c is MonoBehaviour && !c.destroyed && g.activeInHierarchy) Activate((MonoBehaviour)c);
			return original is GameObject ? (Object)copy : map[original];
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			var g = new GameObject(src.name);
			g.tag = src.tag; g.layer = src.layer; g.activeField = src.activeField; g.blank = src.blank;
			map[src] = g; map[src.transform] = g.transform;
			g.transform.SetParent(parent, false);
			g.transform.localPosition = src.transform.localPosition;
			g.transform.localRotation = src.transform.localRotation;
			g.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n;
				// Engine and plug-in parts are copied member by member, so every field carries
				// over, serialized or not, and any list inside one stays shared with the original
				// because Remap never copies collections. Unity copies a part through its
				// serialization instead.
				if (c is MonoBehaviour && c.GetType().Assembly != typeof(Engine).Assembly)
					n = (Component)Activator.CreateInstance(c.GetType(), true);
				else { n = (Component)c.CloneShallow(); n.ResetClone(); }
				n.go = g; n.destroyed = false;
				g.components.Add(n);
				if (n is MonoBehaviour) behaviours.Add((MonoBehaviour)n);
				map[c] = n;
			}
			foreach (Transform child in src.transform.children) CopyTree(child.gameObject, g.transform, map);
			return g;
		}

		// A game script's inspector (serialized) fields are copied; references inside the copied
		// hierarchy point at the copies.
		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in SerializedFields(from.GetType()))
				f.SetValue(to, MapValue(f.GetValue(from), map, true));
		}

		static void Remap(Object c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c), m = MapValue(v, map, false);
					if (!ReferenceEquals(v, m)) f.SetValue(c, m);
				}
		}

		static object MapValue(object v, Dictionary<Object, Object> map, bool copyCollections)
		{
			Object o = v as Object;
			if (!ReferenceEquals(o, null)) { Object m; return map.TryGetValue(o, out m) ? m : v; }
			var arr = v as Array;
			if (arr != null && copyCollections)
			{
				var n = Array.CreateInstance(arr.GetType().GetElementType(), arr.Length);
				for (int i = 0; i < arr.Length; i++) n.SetValue(MapValue(arr.GetValue(i), map, true), i);
				return n;
			}
			var list = v as IList;
			if (list != null && copyCollections && v.GetType().IsGenericType)
			{
				var n = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in list) n.Add(MapValue(e, map, true));
				return n;
			}
			// A serialized field holding an instance of a plain [Serializable] class keeps
			// pointing at the original's instance here, where Unity's Instantiate gives the copy
			// its own deep copy.
			return v;
		}

		/// <summary>The fields the inspector shows: public or [SerializeField], not [NonSerialized].</summary>
		internal static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && (f.Attributes & FieldAttributes.NotSerialized) == 0 && !f.IsInitOnly
						&& !typeof(Delegate).IsAssignableFrom(f.FieldType))
						yield return f;
		}
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done;
		internal object wait;
		internal float resumeAt;
		internal int frame;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

}
