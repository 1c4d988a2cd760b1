/*
 * Runs a cutscene with the main camera, UI and item camera hidden: movieCamera approaches the door
 * named doorWing_1 as it swings open, and Ghost14 lunges in with a shock sound. The player is then
 * placed at a fixed spot, the door is reset, the hidden objects return, Main.roomActionFlg is set
 * and the object destroys itself.
 */
using UnityEngine;
using System.Collections;

public class FirstGhostAction14 : MonoBehaviour {
	public GameObject movieCamera;
	GameObject characterObj;
	GameObject mainCamera;
	GameObject uiRoot;
	GameObject itemCamera;
	public GameObject Ghost14;
	public GameObject SeShock;
	public GameObject SeHeart;
	public GameObject SeSakura;
	public GameObject SeAkete;
	public GameObject SeDoorOpen;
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
			SeAkete.audio.Play();
		}
		yield return new WaitForSeconds(0.5f);
		if(UserData.instance.data.SEOn) {
			SeSakura.audio.Play();
		}
		iTween.RotateTo(movieCamera, iTween.Hash("y", 90f, "time", 1f));
		yield return new WaitForSeconds(3f);
		if(UserData.instance.data.SEOn) {
			SeHeart.audio.Play();
		}
		// easeInQuad starts slow and speeds up; the 5 s wait leaves 2 s of stillness after the 3 s
		// move.
		iTween.MoveTo(movieCamera.gameObject, iTween.Hash("x", 12.5f, "time", 3f, "easetype", iTween.EaseType.easeInQuad));
		yield return new WaitForSeconds(5f);
		SeAkete.audio.Stop();
		if(UserData.instance.data.SEOn) {
			SeDoorOpen.audio.Play();
		}
		GameObject Door;
		Door = GameObject.Find("doorWing_1");
		// The door turns to y -115 over 10 s, and the waits after it add up to 13 s, so it has
		// finished before it is set back.
		iTween.RotateTo(Door, iTween.Hash("y", -115f, "time", 10f));
		yield return new WaitForSeconds(2f);
		iTween.MoveTo(movieCamera.gameObject, iTween.Hash("x", 13.2f, "z", 6.12f, "time", 2f, "easetype", iTween.EaseType.easeInQuad));
		yield return new WaitForSeconds(2f);
		iTween.RotateTo(movieCamera, iTween.Hash("y", 100f, "time", 2f));
		yield return new WaitForSeconds(1f);
		iTween.MoveTo(movieCamera.gameObject, iTween.Hash("x", 14.8f, "z", 5.22f, "time", 3f, "easetype", iTween.EaseType.easeInQuad));
		yield return new WaitForSeconds(5f);
		SeHeart.audio.Stop();
		if(UserData.instance.data.SEOn) {
			SeShock.audio.Play();
		}
		// The ghost jumps in 0.3 s to a point close to the camera's last stop at x 14.8, z 5.22.
		iTween.MoveTo(Ghost14, iTween.Hash("x", 15.39f, "y", -4.45f, "z", 5.09f, "time", 0.3f));
		yield return new WaitForSeconds(3f);
		con.transform.position = movieCamera.transform.position;
		con.transform.rotation = movieCamera.transform.rotation;
		// This fixed spot replaces the copied position, so only the camera's rotation carries over
		// to the player.
		con.transform.position = new Vector3(11f, -1.78f, 6.06f);
		// A 0.1 s tween returns the door to y -90; it runs on the door, so destroying this object
		// does not stop it.
		iTween.RotateTo(Door, iTween.Hash("y", -90f, "time", 0.1f));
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
