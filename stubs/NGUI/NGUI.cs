// Stand-in for the NGUI plug-in: widgets (UIRect, UIWidget, UILabel, UISprite, UITexture), UIRoot,
// UICamera's touch state and event routing, NGUITools.AddChild and TweenAlpha.Begin. Nothing is
// drawn; a label's new text is printed. UICamera.Tap is the host's tap.
using System.Collections.Generic;
using UnityEngine;

public class UIRect : MonoBehaviour
{
	public class AnchorPoint { public int absolute; }
	public float alpha = 1;
	public AnchorPoint leftAnchor = new AnchorPoint(), rightAnchor = new AnchorPoint(), topAnchor = new AnchorPoint(), bottomAnchor = new AnchorPoint();
}

public class UIWidget : UIRect
{
	public Color color = Color.white;
	public int depth, width = 100, height = 100;
}

public class UILabel : UIWidget
{
	string content = "";
	public int fontSize = 16;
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
		public Vector2 pos, delta;
		public GameObject current, pressed;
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
		GameObject receiver = widget ? target : fallThrough;
		if (receiver == null)
		{
			var cam = FindObjectOfType<UICamera>();
			if (cam == null) return;
			receiver = cam.gameObject;
		}
		Engine.PointerTarget = widget ? null : target;
		currentTouch.current = target;
		currentTouch.pos = Engine.PointerPosition;
		currentTouch.pressed = target;
		Engine.PointerDown = true;
		receiver.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		receiver.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
		Engine.PointerDown = false;
		receiver.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		currentTouch.current = null;
	}
}

public static class NGUITools
{
	public static GameObject AddChild(GameObject parent)
	{
		var go = new GameObject("GameObject");
		go.transform.SetParent(parent.transform, false);
		go.layer = parent.layer;
		return go;
	}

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
