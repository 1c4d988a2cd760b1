/*
 * Stages a cutscene around a set of hands. Start loads the hands prefab from Resources, hides the
 * main camera, UI root and item camera, and puts the movie camera at a fixed position and heading.
 * The coroutine turns the camera toward Hand, slides it sideways, and drops the hands into place
 * with a shake and a shock sound. It then moves the camera away while Sakura's voice repeats. It
 * ends by setting the player to the camera's pose, restoring the views, raising Main.roomActionFlg
 * and destroying its object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FirstGhostAction8 : MonoBehaviour {
	public GameObject movieCamera;
	GameObject characterObj;
	GameObject mainCamera;
	GameObject uiRoot;
	GameObject itemCamera;
	public GameObject Hand;
	GameObject Hands;
	public GameObject SeHeart;
	public GameObject SeShock;
	public GameObject SeSakura;
	CharacterController con;

	void Start () {
		//Start内でムービーオン

		characterObj = GameObject.Find("Player");
		con = characterObj.GetComponent<CharacterController>();
		mainCamera = GameObject.Find("Main Camera");
		uiRoot = GameObject.Find("UI Root");
		itemCamera = GameObject.Find("ItemCamera");

		GameObject handsPrefab = (GameObject)Resources.Load("FirstGhostAction/hands");
		Hands = (GameObject)Instantiate(handsPrefab);
		// Instantiate adds "(Clone)" to the name, and this renames it to plain "hands".
		Hands.name = "hands";
		if(mainCamera == null){
			Destroy(mainCamera);
		}
		mainCamera.SetActive(false);
		uiRoot.SetActive(false);
		itemCamera.SetActive(false);
		// The fixed start pose overrides wherever the movie camera sat in the scene, so the shot
		// always opens the same way.
		movieCamera.transform.position = new Vector3(-1.18f,-2.9f,8.0f);
		movieCamera.transform.rotation = Quaternion.Euler(new Vector3(0, 71f, 0));
		//ムービー開始
		StartCoroutine(movieMain());
	}
	IEnumerator movieMain() {
		yield return new WaitForSeconds(1f);
		// The look turn takes 2 s but only 1.5 s is waited, so the sideways move starts while the
		// camera is still turning.
		iTween.LookTo(movieCamera,iTween.Hash("time",2,"looktarget",Hand.transform.position,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(1.5f);

		iTween.MoveTo(movieCamera,iTween.Hash("time",4.5,"x",2.17,"y",-2.9,"z",7.9,"easetype",iTween.EaseType.linear));
		if(UserData.instance.data.SEOn){
			SeHeart.audio.Play();
		}
		yield return new WaitForSeconds(4.5f);

		// Only y is given, so the hands keep their x and z and drop to height 0 in 0.2 s, at the
		// same moment as the camera shake.
		iTween.MoveTo(Hands,iTween.Hash("time",0.2f,"y",0));
		SeHeart.audio.Stop();
		iTween.ShakeRotation(movieCamera, iTween.Hash("y",1.5,"time",0.5));
		if(UserData.instance.data.SEOn){
			SeShock.audio.Play();
		}
		yield return new WaitForSeconds(0.5f);
		if(UserData.instance.data.SEOn){
			SeSakura.audio.Play();
		}
		yield return new WaitForSeconds(1.5f);
		iTween.RotateTo(movieCamera,iTween.Hash("time",1,"y",-1.49));
		yield return new WaitForSeconds(1.2f);
		iTween.LookTo(movieCamera,iTween.Hash("time",1,"looktarget",Hand.transform.position));

		iTween.MoveTo(movieCamera,iTween.Hash("time",2.5f,"x",10.3f,"y",-1.8,"z",7.4f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		if(UserData.instance.data.SEOn){
			SeSakura.audio.Play();
		}
		yield return new WaitForSeconds(0.5f);
		// Play restarts the clip, so four calls 0.5 s apart replay the voice from its start while
		// the 2.5 s camera move runs.
		if(UserData.instance.data.SEOn){
			SeSakura.audio.Play();
		}
		yield return new WaitForSeconds(0.5f);
		if(UserData.instance.data.SEOn){
			SeSakura.audio.Play();
		}
		yield return new WaitForSeconds(0.5f);
		if(UserData.instance.data.SEOn){
			SeSakura.audio.Play();
		}
		yield return new WaitForSeconds(0.5f);
		yield return new WaitForSeconds(1.5f);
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
