using UnityEngine;
using System.Collections;

/// <summary>
/// Takes the picture of the moment of death, which the share sheet can send.
/// </summary>
public class Screenshot : MonoBehaviour {
	public static Screenshot instance;

	void Awake () {
		instance = this;
	}

	/// <summary>
	/// Captures the screen into the data folder as dead_<ghostId>.png (-1 when no ghost is known)
	/// and hands the file to SocialSend. The file is written at the end of the frame.
	/// </summary>
	public void DeadAutoSS(int ghostId) {
		string path = Application.persistentDataPath + "/dead_" + ghostId + ".png";
		Application.CaptureScreenshot(path);
		if (SocialSend.instance != null) {
			SocialSend.instance.SetImage(path);
		}
	}
}
