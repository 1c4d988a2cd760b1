/*
 * Runs a ghost cutscene in which the movie camera looks around, the ghost walks in and the camera
 * closes in for a shock. Start caches the player and the gameplay camera, UI and item camera,
 * hides those three and starts movieMain. The coroutine's steps are paced by waits that let each
 * tween finish before the next begins, with some tweens deliberately overlapping. At the end it
 * restores the hidden objects and moves the player to the camera's pose, dropping the x and z
 * parts of the rotation. It then destroys itself.
 */
using UnityEngine;
using System.Collections;

public class FirstGhostAction19 : MonoBehaviour {

	public GameObject movieCamera;

	private GameObject characterObj;
	private GameObject mainCamera;
	private GameObject uiRoot;
	private GameObject itemCamera;

	public GameObject Ghost19;
	public GameObject SeSakura;
	public GameObject SeShock;
	public GameObject SeHeart;

	private CharacterController con;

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
	
	IEnumerator movieMain(){
		// The ghost is hidden until the camera has turned right and back, which takes 0.5 + 1 +
		// 0.5 = 2 seconds.
		Ghost19.SetActive(false);
		yield return new WaitForSeconds(0.5f);
		iTween.RotateTo(movieCamera,iTween.Hash("y",90,"time",1.0f));
		yield return new WaitForSeconds(1.0f);
		iTween.RotateTo(movieCamera,iTween.Hash("y",0,"time",0.5f));
		yield return new WaitForSeconds(0.5f);
		Ghost19.SetActive(true);
		// Only x and z are given, so the ghost keeps its height while it walks for 3 seconds,
		// overlapping the camera's quick turn and the waits that follow.
		iTween.MoveTo(Ghost19.gameObject, iTween.Hash("x",5.78f,"z",8f,"time",3f,"easetype",iTween.EaseType.linear));
		iTween.RotateTo(movieCamera, iTween.Hash("y",-90,"time",0.5f));
		yield return new WaitForSeconds(0.5f);
		iTween.RotateTo(movieCamera, iTween.Hash("y",0,"time",0.5f));
		if(UserData.instance.data.SEOn){SeSakura.audio.Play();}
		yield return new WaitForSeconds(0.5f);
		if(UserData.instance.data.SEOn){SeHeart.audio.Play();}
		yield return new WaitForSeconds(2f);
		iTween.RotateTo(Ghost19,iTween.Hash("y",90,"time",0.1f));
		// The ghost snaps to face 90 degrees in 0.1 seconds, while the camera turns slowly over 2
		// of the 3 seconds waited.
		iTween.RotateTo(movieCamera,iTween.Hash("y",-90,"time",2.0f));
		yield return new WaitForSeconds(3f);
		iTween.MoveTo(movieCamera, iTween.Hash("x",6.58f,"y",-2.087f,"z",7.8f,"time",2f,"easetype",iTween.EaseType.linear));
		// The 2 second move and the 5 second tilt run together, and the 5 second wait lets the
		// tilt finish.
		iTween.RotateTo (movieCamera, iTween.Hash("x",-22,"time",5f));
		yield return new WaitForSeconds(5f);
		SeHeart.audio.Stop();
		if(UserData.instance.data.SEOn){SeShock.audio.Play();}
		// A 0.1 second move makes the camera jump in close for the shock.
		iTween.MoveTo(movieCamera, iTween.Hash("x",6.432f,"y",-1.396,"z",7.933,"time",0.1f,"easetype",iTween.EaseType.linear));
		if(UserData.instance.data.SEOn){SeShock.audio.Play();}
		yield return new WaitForSeconds(3f);
		//-END
		con.transform.position = movieCamera.transform.position;
		con.transform.rotation = movieCamera.transform.rotation;
		Quaternion rot = con.transform.rotation;
		// Clearing the quaternion's x and z parts keeps the player from inheriting the camera's
		// -22 degree tilt.
		rot.x = 0f;
		rot.z = 0f;
		con.transform.rotation = rot;
		
		mainCamera.SetActive(true);
		uiRoot.SetActive(true);
		itemCamera.SetActive(true);
		Main.roomActionFlg = true;
		Destroy(gameObject);
		yield return null;
	}
	void Update () {
	}
}
