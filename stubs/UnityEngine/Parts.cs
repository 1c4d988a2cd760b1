// Stand-in for the Unity engine's parts and assets that the scripts use: Camera, Light, AudioSource,
// Renderer, Material, colliders, CharacterController, TextMesh, Animator, Animation, ParticleSystem,
// GUIText/GUITexture, TextAsset, AudioClip, Texture, WWW and the attributes. Nothing is drawn or
// heard: a played sound, like the other outputs, is one printed line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }

	public class UnityException : Exception { public UnityException(string message) : base(message) { } }

	// Android's Java classes: not reached on the iPhone player that the stand-in reports.
	public class AndroidJavaClass : IDisposable
	{
		public AndroidJavaClass(string className) { throw new UnityException("no Java on this platform"); }
		public T GetStatic<T>(string fieldName) { return default(T); }
		public void Dispose() { }
	}

	public class TextAsset : Object
	{
		readonly string content;
		public TextAsset(string text) { content = text; }
		public string text { get { return content; } }
	}

	public class AudioClip : Object { }

	public class Texture : Object { public int width, height; }
	public class Texture2D : Texture
	{
		public Texture2D() { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
		public bool HasProperty(string property) { return property == "_Color" || property == "_MainTex"; }
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				foreach (GameObject g in Engine.objects.ToArray())
					if (g.CompareTag("MainCamera") && g.activeInHierarchy) { var c = g.GetComponent<Camera>(); if (c != null && c.enabled) return c; }
				return null;
			}
		}
		public Ray ScreenPointToRay(Vector3 position) { return new Ray(transform.position, transform.forward); }
		public Vector3 ScreenToWorldPoint(Vector3 position) { return transform.position + transform.forward * position.z; }
	}

	public class Light : Behaviour
	{
		public float intensity = 1, range = 10;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public void Play()
		{
			if (!mute) Engine.Print("[sound] " + (clip == null ? "(no clip)" : clip.name) + " on " + name);
		}
		public void Stop() { }
		public static void PlayClipAtPoint(AudioClip c, Vector3 position) { Engine.Print("[sound] " + (c == null ? "(no clip)" : c.name) + " at " + position); }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material mat;
		public Material material { get { return mat ?? (mat = new Material { name = name }); } set { mat = value; } }
		internal override void ResetClone() { if (mat != null) mat = (Material)mat.CloneShallow(); }
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		// How near (plain distance) the player's CharacterController must come to enter this trigger.
		internal virtual float reach { get { return 1f; } }
	}

	public class BoxCollider : Collider { }
	public class SphereCollider : Collider
	{
		public Vector3 center; public float radius = 0.5f;
		internal override float reach { get { return radius + 0.5f; } }
	}
	public class CapsuleCollider : Collider
	{
		public Vector3 center; public float radius = 0.5f, height = 2;
		internal override float reach { get { return radius + 0.5f; } }
	}

	// Moves its transform; a trigger collider that it comes within reach of (from the capsule's axis)
	// gets OnTriggerEnter.
	public class CharacterController : Collider
	{
		public Vector3 center; public float radius = 0.5f, height = 2;
		readonly HashSet<Collider> inside = new HashSet<Collider>();

		public void Move(Vector3 motion)
		{
			transform.position += motion;
			foreach (GameObject g in Engine.objects.ToArray())
			{
				if (g == gameObject || !g.activeInHierarchy) continue;
				foreach (Component c in g.components.ToArray())
				{
					var trigger = c as Collider;
					if (trigger == null || !trigger.isTrigger || !trigger.enabled || trigger.destroyed) continue;
					// The controller is a capsule standing about its center: the nearest point of its axis.
					Vector3 axis = transform.position + center, t = g.transform.position;
					float half = Mathf.Max(0, height / 2 - radius);
					bool near = Vector3.Distance(new Vector3(axis.x, Mathf.Clamp(t.y, axis.y - half, axis.y + half), axis.z), t) <= trigger.reach;
					if (near && inside.Add(trigger)) g.SendMessage("OnTriggerEnter", this, SendMessageOptions.DontRequireReceiver);
					else if (!near) inside.Remove(trigger);
				}
			}
		}
	}

	public class TextMesh : Component
	{
		string content = "";
		public string text { get { return content; } set { content = value; Engine.Print("[text] " + name + ": " + value); } }
	}

	public struct AnimatorStateInfo
	{
		internal string stateName;
		public bool IsName(string name) { return stateName == name; }
	}

	// No animation clips: a state that is asked to start has finished at once.
	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		string state = "";
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && (bool)v; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo { stateName = state }; }
	}

	public class Animation : Behaviour
	{
		public bool Play() { Engine.Print("[animation] " + name); return true; }
		public void Stop() { }
	}

	public class ParticleSystem : Component
	{
		public float duration = 1;
	}

	public class GUIText : Behaviour { public string text = ""; public int fontSize; }
	public class GUITexture : Behaviour { public Texture texture = new Texture(); public Rect pixelInset; }

	public static class GUILayout
	{
		public static void Label(string text) { }
	}

	// The web: an http URL is answered from the file www/<host>/<path> beside the program (the query
	// is dropped); a missing file gives the error "404 Not Found", and with Engine.Offline every
	// request fails. Nothing goes to the network.
	public class WWW
	{
		readonly byte[] data;
		public string error { get; private set; }
		public bool isDone { get { return true; } }

		public WWW(string url)
		{
			var uri = new Uri(url);
			string file = Path.Combine(AppContext.BaseDirectory, "www", uri.Host, uri.AbsolutePath.TrimStart('/'));
			if (Engine.Offline) error = "Could not resolve host: " + uri.Host;
			else if (File.Exists(file)) data = File.ReadAllBytes(file);
			else error = "404 Not Found";
			Engine.Print("[web] " + url + (error == null ? "" : " -> " + error));
		}

		public string text { get { return data == null ? "" : Encoding.UTF8.GetString(data); } }
	}
}
