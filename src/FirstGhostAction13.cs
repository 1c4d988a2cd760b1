/*
 * Runs a cutscene with the main camera, UI and item camera hidden: movieCamera turns and moves
 * along x while sounds play, and Ghost13 flashes into view. The camera then backs away, Ghost13_2
 * drops in with a shock sound, and the player takes the camera's pose. The hidden objects return,
 * Main.roomActionFlg is set and the object destroys itself.
 */
using UnityEngine;
using System.Collections;

public class FirstGhostAction13 : MonoBehaviour {
	public GameObject movieCamera;
	GameObject characterObj;
	GameObject mainCamera;
	GameObject uiRoot;
	GameObject itemCamera;
	public GameObject Ghost13;
	public GameObject Ghost13_2;
	public GameObject SeKimoi;
	public GameObject SeHimei;
	public GameObject SeShock;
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
		// Ghost13 starts hidden and is shown only for the 2.8 s between the scream and the next
		// hide.
		Ghost13.SetActive(false);
		if(UserData.instance.data.SEOn) {
			SeKimoi.audio.Play();
		}
		yield return new WaitForSeconds(1f);
		iTween.RotateTo(movieCamera, iTween.Hash("y", -90, "time", 1f));
		yield return new WaitForSeconds(3f);
		// Only x changes, and the 5 s wait matches the tween, so the scream starts as the camera
		// stops.
		iTween.MoveTo(movieCamera.gameObject, iTween.Hash("x", 3.2f, "time", 5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(5f);
		SeKimoi.audio.Stop();
		if(UserData.instance.data.SEOn) {
			SeHimei.audio.Play();
		}
		Ghost13.SetActive(true);
		yield return new WaitForSeconds(0.8f);
		if(UserData.instance.data.SEOn) {
			SeSakura.audio.Play();
		}
		yield return new WaitForSeconds(2f);
		Ghost13.SetActive(false);
		// The camera backs up to x -1.67 over 2 s and rests for 2 s before the 3 s move to x -4.6.
		iTween.MoveTo(movieCamera.gameObject, iTween.Hash("x", -1.67f, "time", 2f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(4f);
		iTween.MoveTo(movieCamera.gameObject, iTween.Hash("x", -4.6f, "time", 3f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(3f);
		Ghost13_2.SetActive(true);
		// Ghost13_2 appears and drops to y -3.7 in 0.3 s, together with the shock sound.
		iTween.MoveTo(Ghost13_2, iTween.Hash("y", -3.7f, "time", 0.3f, "easetype", iTween.EaseType.linear));
		if(UserData.instance.data.SEOn) {
			SeShock.audio.Play();
		}
		yield return new WaitForSeconds(3f);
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
