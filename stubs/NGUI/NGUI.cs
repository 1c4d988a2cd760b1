// Stand-in for the NGUI plug-in: widgets (UIRect, UIWidget, UILabel, UISprite, UITexture), UIRoot,
// UICamera's touch state and event routing, NGUITools.AddChild and TweenAlpha.Begin. Nothing is
// drawn; a label's new text is printed. UICamera.Tap and UICamera.Drag are the host's touches.
using System.Collections;
using UnityEngine;

public class UIRect : MonoBehaviour
{
	public class AnchorPoint { public int absolute; }
	public float alpha = 1;
	public AnchorPoint leftAnchor = new AnchorPoint(), rightAnchor = new AnchorPoint(), topAnchor = new AnchorPoint(), bottomAnchor = new AnchorPoint();
}

public class UIWidget : UIRect
{
	public int depth, width = 100, height = 100;
}

public class UILabel : UIWidget
{
	string content = "";
	public string text
	{
		get { return content; }
		set
		{
			if (content == value) return;
			content = value;
			Engine.Print("[label] " + name + ": " + value);
		}
	}
}

public class UISprite : UIWidget
{
	public string spriteName = "";
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UIRoot : MonoBehaviour { }

public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		public Vector2 pos;
		public GameObject current;
	}

	public static MouseOrTouch currentTouch = new MouseOrTouch();
	public static GameObject fallThrough;
	public static Camera currentCamera;

	internal static void ResetStatics()
	{
		currentTouch = new MouseOrTouch();
		fallThrough = null;
		currentCamera = null;
	}

	void Awake()
	{
		if (currentCamera == null) currentCamera = GetComponent<Camera>();
	}

	/// <summary>
	/// The host's tap on an object: a widget gets the events itself; any other object is put under
	/// the pointer (Physics.Raycast answers it) and the events go to fallThrough, else to the
	/// UICamera object: OnPress(true), OnClick, OnPress(false).
	/// </summary>
	public static void Tap(GameObject target)
	{
		bool widget = target != null && target.GetComponents<UIWidget>().Length > 0;
		GameObject receiver = widget ? target : Receiver();
		if (receiver == null) return;
		Engine.PointerTarget = widget ? null : target;
		currentTouch.current = target;
		currentTouch.pos = Engine.PointerPosition;
		Engine.PointerDown = true;
		receiver.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		receiver.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
		Engine.PointerDown = false;
		receiver.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		currentTouch.current = null;
	}

	/// <summary>
	/// The host's drag on what no widget covers (fallThrough, else the UICamera object): OnPress(true),
	/// then for the given seconds each frame the touch moves toward the pointer + (dx, dy) pixels with
	/// OnDrag(delta), then OnPress(false).
	/// </summary>
	public static void Drag(float dx, float dy, float seconds)
	{
		GameObject receiver = Receiver();
		if (receiver != null) FindObjectOfType<UICamera>().StartCoroutine(Dragging(receiver, new Vector2(dx, dy), seconds));
	}

	static IEnumerator Dragging(GameObject receiver, Vector2 move, float seconds)
	{
		Vector2 start = Engine.PointerPosition;
		currentTouch.current = receiver;
		currentTouch.pos = start;
		receiver.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		int frames = System.Math.Max(1, Mathf.CeilToInt(seconds / Engine.FrameTime - 0.001f));
		for (int i = 1; i <= frames; i++)
		{
			yield return null;
			float part = (float)i / frames;
			Vector2 pos = new Vector2(start.x + move.x * part, start.y + move.y * part), delta = pos - currentTouch.pos;
			currentTouch.pos = pos;
			receiver.SendMessage("OnDrag", delta, SendMessageOptions.DontRequireReceiver);
		}
		receiver.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		currentTouch.current = null;
	}

	// What a touch that hits no widget goes to.
	static GameObject Receiver()
	{
		if (fallThrough != null) return fallThrough;
		var cam = FindObjectOfType<UICamera>();
		return cam == null ? null : cam.gameObject;
	}
}

public static class NGUITools
{
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		var go = (GameObject)Object.Instantiate(prefab);
		go.name = prefab.name;
		go.transform.SetParent(parent.transform, false);
		go.layer = parent.layer;
		return go;
	}
}

public class UITweener : MonoBehaviour
{
	public float duration;
}

// The tween ends at once: the widget takes its end alpha.
public class TweenAlpha : UITweener
{
	public float value = 1;

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha tween = go.GetComponent<TweenAlpha>() ?? go.AddComponent<TweenAlpha>();
		tween.duration = duration;
		tween.value = alpha;
		foreach (UIRect rect in go.GetComponents<UIRect>()) rect.alpha = alpha;
		return tween;
	}
}
