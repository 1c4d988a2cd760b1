/*
 * Plays a scripted scare through a separate movie camera, then hands play back. Start finds the
 * player and the main camera, UI root and item camera by name, hides the last three and starts
 * movieMain. movieMain plays sounds only when the SE setting is on, pushes the camera in with
 * iTween and swaps the first ghost for the second. After 13 s of waits (2+5+3+3) the player takes
 * the camera's final pose, the hidden objects return, Main.roomActionFlg is set and the object
 * destroys itself.
 */
using System.Collections;
using UnityEngine;

public class FirstGhostAction3 : MonoBehaviour {

	public GameObject movieCamera;
	private GameObject characterObj;
	private GameObject mainCamera;
	private GameObject uiRoot;
	private GameObject itemCamera;
	public GameObject Ghost3;
	public GameObject Ghost3_2;
	public GameObject SeShock;
	public GameObject SeSakura;
	public GameObject SeHeart;
	
	private CharacterController con;
	private float playerWalk;

	// Use this for initialization
	void Start () {
		// GameObject.Find only sees active objects, so these lookups must run before the same
		// objects are deactivated below.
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

	//座って、襲ってくる
	private IEnumerator movieMain() {
		
		
		Ghost3_2.SetActive(false);
		
		if(UserData.instance.data.SEOn){
			Ghost3.audio.Play();
		}
		yield return new WaitForSeconds(2.0f);
		
		if(UserData.instance.data.SEOn){
			SeHeart.audio.Play();
		}
		iTween.MoveTo(movieCamera.gameObject, iTween.Hash("x", 1.78f,"y", -1.75f,"z", 10.3f,"time", 5.0f,"easetype", iTween.EaseType.easeInQuad));
		// The wait equals the 5 s tween, so the ghost disappears just as the camera arrives.
		yield return new WaitForSeconds(5.0f);
		
		Ghost3.SetActive(false);
		
		SeHeart.audio.Stop();
		
		if(UserData.instance.data.SEOn){
			SeSakura.audio.Play();
		}
		yield return new WaitForSeconds(3.0f);
		
		// The second ghost is shown in its attacking pose.
		Ghost3_2.SetActive(true);
		Ghost3_2.transform.position = new Vector3(1.17f, -4.38f, 9.75f);
		Ghost3_2.transform.eulerAngles = new Vector3(0,61.5f, 0);

		
		if(UserData.instance.data.SEOn){
			SeShock.audio.Play();
		}
		
		yield return new WaitForSeconds(3.0f);
		
		
		//移動
		con.transform.position = movieCamera.transform.position;
		con.transform.rotation = movieCamera.transform.rotation;
		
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
