/*
 * Plays a short cutscene as soon as the object starts: the main camera, UI and item camera are
 * hidden, movieCamera glides forward under a heartbeat and then jolts aside with a shock sound,
 * and afterwards the hidden objects come back, Main.roomActionFlg is set and the object destroys
 * itself.
 */
using UnityEngine;
using System.Collections;

public class FirstGhostAction1 : MonoBehaviour {
	public GameObject movieCamera;
	GameObject characterObj;
	GameObject mainCamera;
	GameObject uiRoot;
	GameObject itemCamera;
	public GameObject Ghost1;
	public GameObject SeShock;
	public GameObject SeHeart;
	CharacterController con;

	// Use this for initialization
	void Start () {
		characterObj = GameObject.Find("Player");
		con = characterObj.GetComponent<CharacterController>();
		mainCamera = GameObject.Find("Main Camera");
		uiRoot = GameObject.Find("UI Root");
		itemCamera = GameObject.Find("ItemCamera");
		// The three objects are found before being deactivated, because GameObject.Find does not
		// return inactive objects.
		mainCamera.SetActive(false);
		uiRoot.SetActive(false);
		itemCamera.SetActive(false);
		StartCoroutine(movieMain());
	}
	
	private IEnumerator movieMain(){
		iTween.MoveTo(movieCamera.gameObject, iTween.Hash("x", -0.060f, "y", -0.3f, "z", 12.8f, "time", 6.5f, "easetype", iTween.EaseType.linear));
		if(UserData.instance.data.SEOn) {
			SeHeart.audio.Play();
		}
		// The wait equals the 6.5 s tween time, so the heartbeat stops as the glide ends.
		yield return new WaitForSeconds(6.5f);
		SeHeart.audio.Stop();
		if(UserData.instance.data.SEOn) {
			SeShock.audio.Play();
		}
		iTween.MoveTo(movieCamera.gameObject, iTween.Hash("x", -0.2470f, "y", -0.1913f, "z", 12.8f, "time", 0.1f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(5f);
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
