/*
 * Runs a cutscene with the main camera, UI and item camera hidden: movieCamera glides across the
 * room and turns right while SeZashiki plays, and then Ghost12 is swapped for Ghost12_2 with a
 * shock sound. Finally the player takes the camera's pose, the hidden objects return,
 * Main.roomActionFlg is set and the object destroys itself.
 */
using UnityEngine;
using System.Collections;

public class FirstGhostAction12 : MonoBehaviour {
	public GameObject movieCamera;
	GameObject characterObj;
	GameObject mainCamera;
	GameObject uiRoot;
	GameObject itemCamera;
	public GameObject Ghost12;
	public GameObject Ghost12_2;
	public GameObject SeZashiki;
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
		// Ghost12_2 starts hidden so that the later swap reveals it.
		Ghost12_2.SetActive(false);
		if(UserData.instance.data.SEOn) {
			SeZashiki.audio.Play();
		}
		yield return new WaitForSeconds(3f);
		iTween.MoveTo(movieCamera.gameObject, iTween.Hash("x", 10.9, "y", -3.23f, "z", 15.4f, "time", 7f, "easetype", iTween.EaseType.linear));
		// The wait is 0.5 s longer than the 7 s glide, so the turn begins after the camera has
		// stopped.
		yield return new WaitForSeconds(7.5f);
		iTween.RotateTo(movieCamera, iTween.Hash("y", 90, "time", 1f));
		yield return new WaitForSeconds(1f);
		if(UserData.instance.data.SEOn) {
			SeSakura.audio.Play();
		}
		// SeZashiki is cut right after SeSakura starts, whether or not either one actually played.
		SeZashiki.audio.Stop();
		yield return new WaitForSeconds(3f);
		Ghost12.SetActive(false);
		Ghost12_2.SetActive(true);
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
