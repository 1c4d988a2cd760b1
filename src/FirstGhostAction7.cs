/*
 * Plays a cutscene in which the movie camera eases toward a fixed point while voices play, then
 * Ghost7 appears with a shock sound. Start caches the player and view objects and hides the views.
 * The coroutine restores the views, sets Main.roomActionFlg and then destroys its own object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FirstGhostAction7 : MonoBehaviour {
	public GameObject movieCamera;
	GameObject characterObj;
	GameObject mainCamera;
	GameObject uiRoot;
	GameObject itemCamera;
	public GameObject Ghost7;
	public GameObject SeShock;
	public GameObject SeSakura;
	public GameObject SeTaskete;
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
		if(UserData.instance.data.SEOn){
			SeTaskete.audio.Play();
		}
		// Vibration is checked against its own setting, separate from the sound setting.
		if(UserData.instance.data.VIBEOn){
			Handheld.Vibrate();
		}

		//桜の声再生
		yield return new WaitForSeconds(0.5f);
		if(UserData.instance.data.SEOn){
			SeSakura.audio.Play();
		}
		yield return new WaitForSeconds(1.5f);
		// easeInQuad starts slow and speeds up, and the 5 s wait after it lets the move finish
		// before the ghost is shown.
		iTween.MoveTo(movieCamera.gameObject,iTween.Hash("x",0.62f,"y",-1.05f,"z",13.5f,"time",5.0f,"easetype",iTween.EaseType.easeInQuad));
		yield return new WaitForSeconds(5.0f);

		SeTaskete.audio.Stop();

		yield return new WaitForSeconds(3f);
		SeTaskete.audio.Stop();
		Ghost7.SetActive(true);
		if(UserData.instance.data.SEOn){
			SeShock.audio.Play();
		}
		yield return new WaitForSeconds(2f);


		//ムービーオフ
		con.transform.position = movieCamera.transform.position;
		con.transform.rotation = movieCamera.transform.rotation;
		
		// The player is repositioned first, but the views stay hidden three more seconds, so the
		// ghost stays on screen through the movie camera.
		yield return new WaitForSeconds(3f);
		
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
