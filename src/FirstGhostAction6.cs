/*
 * Runs a timed cutscene as soon as the component starts. Start caches the player and the three
 * view objects, hides the views, and starts a coroutine. The coroutine turns the movie camera,
 * plays sounds and shows Ghost6. At the end it moves the player to the camera's pose, brings the
 * views back, sets Main.roomActionFlg and destroys its own object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FirstGhostAction6 : MonoBehaviour {
	public GameObject movieCamera;
	GameObject characterObj;
	GameObject mainCamera;
	GameObject uiRoot;
	GameObject itemCamera;
	public GameObject Ghost6;
	public GameObject SeShock;
	public GameObject SeHeart;
	public GameObject SeHanako;
	public GameObject SeSakura;
	CharacterController con;

	/// <summary>
	/// References are looked up before the objects are disabled, because GameObject.Find only
	/// returns active objects and could not find them afterwards.
	/// </summary>
	void Start () {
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
		//桜の声再生
		yield return new WaitForSeconds(0.5f);
		if(UserData.instance.data.SEOn){
			SeSakura.audio.Play();
		}

		//点滅の為の光量
		Light Light = GameObject.Find("FirstGhostLight").light;
		Light.intensity = 0;

		//カメラを動かして「こちら」と知らせる。
		yield return new WaitForSeconds(0.5f);
		// Each turn takes 0.5 s and the following wait matches it, so the camera settles at y 180,
		// then 130, then 150 before the next turn starts.
		iTween.RotateTo(movieCamera,iTween.Hash("y",180,"time",0.5f));	
		yield return new WaitForSeconds(0.5f);
		iTween.RotateTo(movieCamera,iTween.Hash("y",130,"time",0.5f));	
		yield return new WaitForSeconds(0.5f);
		iTween.RotateTo(movieCamera,iTween.Hash("y",150,"time",0.5f));	
		yield return new WaitForSeconds(0.5f);
		yield return new WaitForSeconds(1.5f);
		if(UserData.instance.data.SEOn){
			SeHeart.audio.Play();
		}
		if(UserData.instance.data.SEOn){
			SeHanako.audio.Play();
		}
		// This slow 5 s drift to 145 runs under the heartbeat and voice, and the 6 s wait lets it
		// finish before the ghost appears.
		iTween.RotateTo(movieCamera,iTween.Hash("y",145,"time",5.0f));
		yield return new WaitForSeconds(6.0f);
		SeHeart.audio.Stop();
		if(UserData.instance.data.SEOn){
			SeShock.audio.Play();
		}
		Ghost6.SetActive(true);
				
		yield return new WaitForSeconds(3f);
		


		//ムービーオフ
		con.transform.position = movieCamera.transform.position;
		con.transform.rotation = movieCamera.transform.rotation;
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
