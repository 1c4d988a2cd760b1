/*
 * Runs a ghost cutscene by a window. It turns and dollies the movie camera, reveals the ghost with
 * a shock sound and turns the camera away again. Start caches the player and the gameplay objects,
 * hides them and starts movieMain. The coroutine switches off two colliders for the length of the
 * scene. It places the player at the camera's pose, switches the colliders back on, restores the
 * hidden objects and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class FirstGhostAction20 : MonoBehaviour {

	public GameObject movieCamera;

	private GameObject characterObj;
	private GameObject mainCamera;
	private GameObject uiRoot;
	private GameObject itemCamera;

	public GameObject Ghost20;
	public GameObject SeShock;
	public GameObject SeHeart;
	public GameObject SeSagyouin;
	public GameObject SeSakura;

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
		Ghost20.SetActive(false);
		// Both colliders are looked up again by name at the end. That works because disabling a
		// collider leaves its GameObject active, and Find only needs the GameObject to be active.
		GameObject.Find("windowWingLarge20").collider.enabled = false;
		GameObject.Find("Cube20").collider.enabled = false;
		if(UserData.instance.data.SEOn){SeSagyouin.audio.Play();}
		yield return new WaitForSeconds(0.5f);
		if(UserData.instance.data.SEOn){SeSakura.audio.Play();}
		iTween.RotateTo (movieCamera, iTween.Hash("y",120,"time",1.0f));
		yield return new WaitForSeconds(2f);
		if(UserData.instance.data.SEOn){SeHeart.audio.Play();}
		// The dolly takes 5 seconds but the wait is 4.5, so the ghost appears 0.5 seconds before
		// the camera stops.
		iTween.MoveTo(movieCamera, iTween.Hash("x",1.56f,"z",15.06f, "time",5f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(4.5f);
		SeHeart.audio.Stop();
		if(UserData.instance.data.SEOn){SeShock.audio.Play();}
		Ghost20.SetActive(true);
		yield return new WaitForSeconds(1f);
		// The camera turns back from 120 to 75 degrees in 1 second, then holds for the rest of the
		// 3 second wait.
		iTween.RotateTo (movieCamera, iTween.Hash("y",75,"time",1.0f));
		yield return new WaitForSeconds(3f);
		//-END
		con.transform.position = movieCamera.transform.position;
		con.transform.rotation = movieCamera.transform.rotation;
		// The colliders come back only after the player has been moved to the camera's position.
		GameObject.Find("windowWingLarge20").collider.enabled = true;
		GameObject.Find("Cube20").collider.enabled = true;
		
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
