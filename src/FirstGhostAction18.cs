using UnityEngine;
using System.Collections;

/// <summary>
/// Scare scene on the first sight of ghost 18: the player cameras and UI are hidden, the movie
/// camera closes in on the ghost, then the cameras and UI come back and this object is destroyed.
/// </summary>
public class FirstGhostAction18 : MonoBehaviour {

	public GameObject movieCamera;
	// Where the movie camera closes in: set on each scene's prefab.
	public Vector3 cameraTarget;

	private GameObject mainCamera;
	private GameObject uiRoot;
	private GameObject itemCamera;

	public GameObject SeShock;

	void Start () {
		mainCamera = GameObject.Find("Main Camera");
		uiRoot = GameObject.Find("UI Root");
		itemCamera = GameObject.Find("ItemCamera");

		mainCamera.SetActive(false);
		uiRoot.SetActive(false);
		itemCamera.SetActive(false);

		StartCoroutine(movieMain());
	}

	IEnumerator movieMain(){
		iTween.MoveTo(movieCamera, iTween.Hash("x",cameraTarget.x,"y",cameraTarget.y,"z",cameraTarget.z,"time",3.0f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(3f);
		if(UserData.instance.data.SEOn){SeShock.audio.Play();}
		yield return new WaitForSeconds(3f);
		mainCamera.SetActive(true);
		uiRoot.SetActive(true);
		itemCamera.SetActive(true);
		Main.roomActionFlg = true;
		Destroy(gameObject);
		yield return null;
	}
}
