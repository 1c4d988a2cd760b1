/*
 * Plays a scripted scare through a separate movie camera, then hands play back. Start finds and
 * hides the main camera, UI root and item camera and starts movieMain. movieMain turns the camera
 * around and up, shows the first ghost and brings the view level, then replaces it with the second
 * ghost, playing sounds only when the SE setting is on. After 17 s of waits the player takes the
 * camera's pose, the boards' colliders come back on, the hidden objects return, Main.roomActionFlg
 * is set and the object destroys itself.
 */
using System.Collections;
using UnityEngine;

public class FirstGhostAction33 : MonoBehaviour {

	public GameObject movieCamera;
	private GameObject characterObj;
	private GameObject mainCamera;
	private GameObject uiRoot;
	private GameObject itemCamera;
	public GameObject Ghost33;
	public GameObject Ghost33_2;
	public GameObject SeNuigurumi;
	public GameObject SeSakura;
	public GameObject SeTumb;
	public GameObject SeHeart;
	
	private CharacterController con;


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

	// ぬいぐるみの家族
	private IEnumerator movieMain() {
		
		// The two boards' colliders stay off for the whole scene and are turned back on just
		// before play returns. Both boards must be active, because GameObject.Find skips inactive
		// objects.
		GameObject.Find("board_31_1").collider.enabled = false;
		GameObject.Find("board_31_2").collider.enabled = false;

		Ghost33.SetActive(false);
		Ghost33_2.SetActive(false);
		
		if(UserData.instance.data.SEOn){
			SeNuigurumi.audio.Play();
		}
		
		yield return new WaitForSeconds(0.5f);
		
		if(UserData.instance.data.SEOn){
			SeSakura.audio.Play();
		}
		
		iTween.RotateTo(movieCamera,iTween.Hash("y",-180,"time", 1f));
		
		yield return new WaitForSeconds(3f);
		
		if(UserData.instance.data.SEOn){
			SeHeart.audio.Play();
		}
		
		iTween.RotateTo(movieCamera,iTween.Hash("x",-65,"time", 5f));
		
		yield return new WaitForSeconds(5f);
		
		SeHeart.audio.Stop();
		
		// The ghost appears just as the 5 s tilt to x -65 finishes. 0.5 s later the view swings
		// back to level.
		Ghost33.SetActive(true);
		
		yield return new WaitForSeconds(0.5f);
		
		iTween.RotateTo(movieCamera,iTween.Hash("x",0,"time", 0.5f));
		
		
		if(UserData.instance.data.SEOn){
			SeTumb.audio.Play();
		}
		
		
		yield return new WaitForSeconds(5f);
		
		
		
		
		if(UserData.instance.data.SEOn){
			SeNuigurumi.audio.Play();
		}
		
		Ghost33.SetActive(false);
		Ghost33_2.SetActive(true);
		
		
		yield return new WaitForSeconds(3f);

		//移動
		con.transform.position = movieCamera.transform.position;
		con.transform.rotation = movieCamera.transform.rotation;
		
		GameObject.Find("board_31_1").collider.enabled = true;
		GameObject.Find("board_31_2").collider.enabled = true;
		
		// マクロカメラに戻す
		mainCamera.SetActive(true);
		uiRoot.SetActive(true);
		itemCamera.SetActive(true);
		Main.roomActionFlg = true;
		
		Destroy(this.gameObject);
		yield return null;
	}



	// Update is called once per frame
	void Update () {
	
	}
}
