/*
 * Runs a cutscene with the main camera, UI and item camera hidden: after two sounds, movieCamera
 * looks left, right and left again. Ghost11 then sinks and slides away, with a vibration when
 * VIBEOn is set. The player is moved to the camera's pose, the hidden objects return,
 * Main.roomActionFlg is set and the object destroys itself.
 */
using UnityEngine;
using System.Collections;

public class FirstGhostAction11 : MonoBehaviour {
	public GameObject movieCamera;
	GameObject characterObj;
	GameObject mainCamera;
	GameObject uiRoot;
	GameObject itemCamera;
	public GameObject Ghost11;
	public GameObject SeHuyu;
	public GameObject SeSakura;
	CharacterController con;

	// Use this for initialization
	void Start () {
		characterObj = GameObject.Find("Player");
		con = characterObj.GetComponent<CharacterController>();
		mainCamera = GameObject.Find("Main Camera");
		uiRoot = GameObject.Find("UI Root");
		itemCamera = GameObject.Find("ItemCamera");
		mainCamera.SetActive(false);
		uiRoot.SetActive(false);
		itemCamera.SetActive(false);
		StartCoroutine(movieMain());
	}
	
	private IEnumerator movieMain(){
		yield return new WaitForSeconds(1f);
		if(UserData.instance.data.SEOn) {
			SeHuyu.audio.Play();
		}
		yield return new WaitForSeconds(0.5f);
		
		if(UserData.instance.data.SEOn) {
			SeSakura.audio.Play();
		}
		yield return new WaitForSeconds(1f);
		
		// Each of the first four waits equals its tween's time, so the turns run back to back
		// through absolute y angles -90, 0, 90, 0, -90.
		iTween.RotateTo(movieCamera, iTween.Hash("y", -90, "time", 1f));
		yield return new WaitForSeconds(1f);
		iTween.RotateTo(movieCamera, iTween.Hash("y", 0, "time", 0.5f));
		yield return new WaitForSeconds(0.5f);
		iTween.RotateTo(movieCamera, iTween.Hash("y", 90, "time", 1f));
		yield return new WaitForSeconds(1f);
		iTween.RotateTo(movieCamera, iTween.Hash("y", 0, "time", 0.5f));
		yield return new WaitForSeconds(0.5f);
		iTween.RotateTo(movieCamera, iTween.Hash("y", -90, "time", 1f));
		yield return new WaitForSeconds(3);
		// A hash with only y moves that axis alone and keeps x and z; the ghost drops to y -2.4
		// over 3 s.
		iTween.MoveTo(Ghost11.gameObject, iTween.Hash("y", -2.4f, "time", 3f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(3f);
		iTween.MoveTo(Ghost11.gameObject, iTween.Hash("x", 5f, "time", 1.5f, "easetype", iTween.EaseType.linear));
		if(UserData.instance.data.VIBEOn) {
			Handheld.Vibrate();
		}
		yield return new WaitForSeconds(1.5f);
		// Copying the camera pose lets gameplay resume from where the cutscene ends.
		con.transform.position = movieCamera.transform.position;
		con.transform.rotation = movieCamera.transform.rotation;

		mainCamera.SetActive(true);
		uiRoot.SetActive(true);
		itemCamera.SetActive(true);
		Main.roomActionFlg = true;
		Destroy(gameObject);
		yield return null;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
