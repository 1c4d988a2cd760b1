// Stand-in for the iTween plug-in: each tween applies its end value at once (keys x, y, z, time,
// islocal, looktarget, rotation, easetype); a shake ends where it began.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeInQuad, linear }

	public static Hashtable Hash(params object[] args)
	{
		var h = new Hashtable();
		// With an odd count the last key is dropped silently here, while iTween's own Hash logs an
		// error and returns null.
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	static Vector3 With(Hashtable h, Vector3 v)
	{
		if (h.ContainsKey("x")) v.x = Convert.ToSingle(h["x"]);
		if (h.ContainsKey("y")) v.y = Convert.ToSingle(h["y"]);
		if (h.ContainsKey("z")) v.z = Convert.ToSingle(h["z"]);
		return v;
	}

	static bool Local(Hashtable h) { return h.ContainsKey("islocal") && (bool)h["islocal"]; }

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		if (Local(args)) t.localPosition = With(args, t.localPosition);
		else t.position = With(args, t.position);
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		if (args.ContainsKey("rotation"))
		{
			object r = args["rotation"];
			t.rotation = r is Quaternion ? (Quaternion)r : Quaternion.Euler((Vector3)r);
		}
		else if (Local(args)) t.localEulerAngles = With(args, t.localEulerAngles);
		else t.eulerAngles = With(args, t.eulerAngles);
	}

	public static void ScaleTo(GameObject target, Hashtable args) { target.transform.localScale = With(args, target.transform.localScale); }

	public static void LookTo(GameObject target, Vector3 looktarget, float time) { target.transform.LookAt(looktarget); }
	public static void LookTo(GameObject target, Hashtable args)
	{
		object l = args["looktarget"];
		target.transform.LookAt(l is Transform ? ((Transform)l).position : (Vector3)l);
	}

	public static void ShakePosition(GameObject target, Hashtable args) { }
	public static void ShakeRotation(GameObject target, Hashtable args) { }
}
