/*
 * Runs the door cutscene. After a door sound and Sakura's voice, the movie camera turns to y 90
 * and eases along x to 12.5. Then the door wing starts opening and Ghost9 slides out with a shock
 * sound. Start caches and hides the views, and the coroutine restores them, sets
 * Main.roomActionFlg and destroys its object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FirstGhostAction9 : MonoBehaviour {
	public GameObject movieCamera;
	GameObject characterObj;
	GameObject mainCamera;
	GameObject uiRoot;
	GameObject itemCamera;
	public GameObject Ghost9;
	public GameObject SeShock;
	public GameObject SeHeart;
	public GameObject SeSakura;
	public GameObject SeDoor;
	public GameObject SeDoorOpen;
	CharacterController con;

	void Start () {
		//Start内でムービーオン

		characterObj = GameObject.Find("Player");
		con = characterObj.GetComponent<CharacterController>();
		mainCamera = GameObject.Find("Main Camera");
		uiRoot = GameObject.Find("UI Root");
		itemCamera = GameObject.Find("ItemCamera");
		
		mainCamera.SetActive(false);
		uiRoot.SetActive(false);
		itemCamera.SetActive(false);
		//ムービー開始
		StartCoroutine(movieMain());
	}
	IEnumerator movieMain() {	
		yield return new WaitForSeconds(1f);
		if(UserData.instance.data.SEOn){
			SeDoor.audio.Play();
		}

		//桜の声再生
		yield return new WaitForSeconds(0.5f);
		if(UserData.instance.data.SEOn){
			SeSakura.audio.Play();
		}
		iTween.RotateTo(movieCamera,iTween.Hash("y",90f,"time",1f));

		yield return new WaitForSeconds(3.0f);
		if(UserData.instance.data.SEOn){
			SeHeart.audio.Play();
		}
		// The move lasts 3 s, but the wait is 5 s, so the camera holds still for 2 s before the
		// door sound.
		iTween.MoveTo(movieCamera.gameObject,iTween.Hash("x",12.5f,"time",3.0f,"easetype",iTween.EaseType.easeInQuad));
		yield return new WaitForSeconds(5.0f);
		if(UserData.instance.data.SEOn){
			SeDoorOpen.audio.Play();
		}
		GameObject Door = GameObject.Find("doorWing_1");
		// The 20 s swing toward -180 is only 6.5 s in when the scene ends.
		iTween.RotateTo(Door,iTween.Hash("y",-180.0f,"time",20.0f));

		yield return new WaitForSeconds(4f);
		if(UserData.instance.data.SEOn){
			SeShock.audio.Play();
		}
		// Ghost9 also moves over 20 s, so the cutscene shows only the first 2.5 s of its slide.
		iTween.MoveTo(Ghost9,iTween.Hash("x",13.8f,"time",20.0f));

		yield return new WaitForSeconds(2.5f);
		


		//ムービーオフ
		con.transform.position = movieCamera.transform.position;
		con.transform.rotation = movieCamera.transform.rotation;
		
		// This targets a fixed y of -90 in 0.1 s instead of leaving the door at whatever angle the
		// slow swing had reached.
		iTween.RotateTo(Door,iTween.Hash("y",-90f,"time",0.1f));
		mainCamera.SetActive(true);
		uiRoot.SetActive(true);
		itemCamera.SetActive(true);
		Main.roomActionFlg = true;
		
		//終了
		Destroy(gameObject);
		yield return null;
	}
	
	void Update () {
	}
}
