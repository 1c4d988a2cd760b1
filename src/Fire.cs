using UnityEngine;
using System.Collections;

/// <summary>
/// A spirit flame to pick up. It stands at (fireX, fireY) in the UI. A press on it raises
/// fireOnPress; once UIMain has scored it (scoreCounted), it raises needClean so that the
/// scored flames are swept away.
/// </summary>
public class Fire : MonoBehaviour {

	public delegate void FireOnPressDelegate(Fire sender);
	public event FireOnPressDelegate fireOnPress;

	public delegate void NeedCleanDelegate();
	public event NeedCleanDelegate needClean;

	public int fireX;
	public int fireY;
	public bool scoreCounted;
	public int srcGhostId;

	// The prefab is made at the top of the scene, so it moves itself under the UI, keeping its own
	// scale.
	void Start () {
		Vector3 scale = transform.localScale;
		transform.parent = Main.instance.UIRoot.transform;
		transform.localScale = scale;
	}

	void Update () {
		transform.localPosition = new Vector3(fireX, fireY, 0f);
		if (scoreCounted && needClean != null) {
			needClean();
		}
	}

	// NGUI: a touch going down on the flame.
	void OnPress (bool isDown) {
		// A flame is picked once; a second touch before it is swept away does nothing.
		if (isDown && !scoreCounted && fireOnPress != null) {
			fireOnPress(this);
		}
	}
}
