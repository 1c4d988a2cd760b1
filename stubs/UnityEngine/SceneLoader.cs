// Stand-in for the engine's scene and prefab files: builds objects from the plain descriptions in
// Resources (JSON read with LitJson). An object is
//   {"name":"..", "tag":"..", "active":false, "pos":[x,y,z], "rot":[x,y,z], "scale":[x,y,z],
//    "parts":{"AudioSource":{"mute":true}}, "scripts":{"Main":{"uiCamera":"@UICamera"}}, "children":[..]}
// and a scene is {"objects":[..]}. A field value "@Name" (or "@Root/Child") is an object of the
// same file, or its part of the field's type; "$path" is a Resources asset; arrays fill arrays.
// Inspector fields (a GameObject or an engine or plug-in part) that no description wires get blank
// objects, and the described objects are blank: they supply the parts and children asked for.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using LitJson;

namespace UnityEngine
{
	internal static class SceneLoader
	{
		internal static GameObject BlankTemplate(string name)
		{
			bool was = Engine.buildingTemplate;
			Engine.buildingTemplate = true;
			var go = new GameObject(name) { blank = true };
			Engine.buildingTemplate = was;
			return go;
		}

		// Builds a scene ({"objects":[..]}) or a prefab (one object, as a template): returns the roots.
		internal static List<GameObject> Build(string text, bool template)
		{
			JsonData root = JsonMapper.ToObject(text);
			var roots = new List<GameObject>();
			var built = new List<KeyValuePair<GameObject, JsonData>>();
			var byPath = new Dictionary<string, GameObject>();
			bool was = Engine.buildingTemplate;
			Engine.buildingTemplate = template;
			Engine.loading = true;
			try
			{
				if (Has(root, "objects")) foreach (JsonData d in root["objects"]) roots.Add(Create(d, null, "", built, byPath));
				else roots.Add(Create(root, null, "", built, byPath));
				foreach (var p in built) Wire(p.Key, p.Value, byPath);
				foreach (var p in built)
					foreach (Component c in p.Key.components)
						if (c is MonoBehaviour && c.GetType().Assembly != typeof(Engine).Assembly) FillBlanks(c);
			}
			finally { Engine.buildingTemplate = was; Engine.loading = false; }
			if (!template)
				foreach (var p in built)
					if (p.Key.activeInHierarchy)
						foreach (Component c in p.Key.components.ToArray())
							if (c is MonoBehaviour && !c.destroyed && p.Key.activeInHierarchy) Engine.Activate((MonoBehaviour)c);
			return roots;
		}

		static bool Has(JsonData d, string key) { return d.IsObject && ((IDictionary)d).Contains(key); }

		static GameObject Create(JsonData d, Transform parent, string parentPath, List<KeyValuePair<GameObject, JsonData>> built, Dictionary<string, GameObject> byPath)
		{
			var go = new GameObject((string)d["name"]) { blank = true };
			string path = parentPath + go.name;
			if (!byPath.ContainsKey(path)) byPath[path] = go;
			if (!byPath.ContainsKey(go.name)) byPath[go.name] = go;
			if (Has(d, "tag")) go.tag = (string)d["tag"];
			if (Has(d, "active")) go.activeField = (bool)d["active"];
			go.transform.SetParent(parent, false);
			if (Has(d, "pos")) go.transform.localPosition = ToVector(d["pos"]);
			if (Has(d, "rot")) go.transform.localEulerAngles = ToVector(d["rot"]);
			if (Has(d, "scale")) go.transform.localScale = ToVector(d["scale"]);
			foreach (string key in new[] { "parts", "scripts" })
				if (Has(d, key))
					foreach (string type in ((IDictionary)d[key]).Keys)
						go.AddComponent(FindType(type));
			built.Add(new KeyValuePair<GameObject, JsonData>(go, d));
			if (Has(d, "children")) foreach (JsonData c in d["children"]) Create(c, go.transform, path + "/", built, byPath);
			return go;
		}

		static void Wire(GameObject go, JsonData d, Dictionary<string, GameObject> byPath)
		{
			foreach (string key in new[] { "parts", "scripts" })
			{
				if (!Has(d, key)) continue;
				foreach (DictionaryEntry e in (IDictionary)d[key])
				{
					Type type = FindType((string)e.Key);
					Component c = go.GetComponent(type);
					foreach (DictionaryEntry f in (IDictionary)e.Value)
					{
						MemberInfo m = (MemberInfo)type.GetField((string)f.Key, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
							?? type.GetProperty((string)f.Key);
						if (m == null) throw new Exception("no field " + f.Key + " on " + type.Name);
						Type ft = m is FieldInfo ? ((FieldInfo)m).FieldType : ((PropertyInfo)m).PropertyType;
						object v = Convert((JsonData)f.Value, ft, byPath);
						if (m is FieldInfo) ((FieldInfo)m).SetValue(c, v); else ((PropertyInfo)m).SetValue(c, v);
					}
				}
			}
		}

		static void FillBlanks(Component script)
		{
			foreach (FieldInfo f in Engine.SerializedFields(script.GetType()))
			{
				if (f.GetValue(script) != null) continue;
				// The engine's serializer loads a string field it has no value for as "", never null.
				if (f.FieldType == typeof(string)) { f.SetValue(script, ""); continue; }
				bool isObject = f.FieldType == typeof(GameObject);
				if (!isObject && !Engine.IsPart(f.FieldType) && f.FieldType != typeof(Transform)) continue;
				bool was = Engine.buildingTemplate;
				Engine.buildingTemplate = false;
				var blank = new GameObject(f.Name) { blank = true, hidden = true };
				Engine.buildingTemplate = was;
				Engine.objects.Remove(blank);
				f.SetValue(script, isObject ? (object)blank : blank.GetComponent(f.FieldType));
			}
		}

		static object Convert(JsonData v, Type t, Dictionary<string, GameObject> byPath)
		{
			if (v == null) return null;
			if (t.IsArray)
			{
				Type et = t.GetElementType();
				var a = Array.CreateInstance(et, v.Count);
				for (int i = 0; i < v.Count; i++) a.SetValue(Convert(v[i], et, byPath), i);
				return a;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var l = (IList)Activator.CreateInstance(t);
				for (int i = 0; i < v.Count; i++) l.Add(Convert(v[i], t.GetGenericArguments()[0], byPath));
				return l;
			}
			if (t == typeof(Vector3)) return ToVector(v);
			if (t == typeof(Vector2)) return new Vector2(ToFloat(v[0]), ToFloat(v[1]));
			if (t == typeof(Color)) return new Color(ToFloat(v[0]), ToFloat(v[1]), ToFloat(v[2]), v.Count > 3 ? ToFloat(v[3]) : 1);
			if (typeof(Object).IsAssignableFrom(t))
			{
				string s = (string)v;
				Object o;
				if (s.StartsWith("$")) o = Resources.Load(s.Substring(1), t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t) ? typeof(GameObject) : t);
				else
				{
					GameObject g;
					string path = s.Substring(1);
					if (!byPath.TryGetValue(path, out g))
						foreach (var p in byPath) if (p.Key.EndsWith("/" + path)) { g = p.Value; break; }
					if (g == null) throw new Exception("no object " + s + " in the description");
					o = g;
				}
				if (typeof(Component).IsAssignableFrom(t)) return ((GameObject)o).GetComponent(t);
				return o;
			}
			if (t.IsEnum) return v.IsString ? Enum.Parse(t, (string)v) : Enum.ToObject(t, (int)v);
			if (t == typeof(string)) return (string)v;
			if (t == typeof(bool)) return (bool)v;
			if (t == typeof(int)) return (int)v;
			if (t == typeof(long)) return v.IsLong ? (long)v : (long)(int)v;
			if (t == typeof(float)) return ToFloat(v);
			if (t == typeof(double)) return (double)ToFloat(v);
			return JsonMapper.ToObject(v.ToJson(), t);
		}

		static float ToFloat(JsonData v) { return v.IsDouble ? (float)(double)v : v.IsLong ? (long)v : (int)v; }
		static Vector3 ToVector(JsonData v) { return new Vector3(ToFloat(v[0]), ToFloat(v[1]), ToFloat(v[2])); }

		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
		internal static Type FindType(string name)
		{
			Type t;
			if (types.TryGetValue(name, out t)) return t;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				t = a.GetType(name) ?? a.GetType("UnityEngine." + name);
				if (t != null) break;
			}
			// The game's scripts are the assembly Game (the engine's Assembly-CSharp).
			if (t == null) t = Assembly.Load("Game").GetType(name);
			if (t == null) throw new Exception("no type " + name);
			return types[name] = t;
		}
	}
}
