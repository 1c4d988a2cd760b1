/*
 * Plays a scripted encounter through a separate movie camera, then hands play back. Start finds
 * and hides the main camera, UI root and item camera and starts movieMain. movieMain pushes the
 * camera in over 5 s and layers sounds that play only when the SE setting is on. After 17.6 s of
 * waits (5+2.6+3.5+3.5+3) the player takes the camera's position with a yaw-only rotation. Then
 * the second sound stops, the hidden objects return, Main.roomActionFlg is set and the object
 * destroys itself.
 */
using System.Collections;
using UnityEngine;

public class FirstGhostAction35 : MonoBehaviour {

	public GameObject movieCamera;
	private GameObject characterObj;
	private GameObject mainCamera;
	private GameObject uiRoot;
	private GameObject itemCamera;
	
	public GameObject Ghost35;
	public GameObject SeNushi;
	public GameObject SeNushi_2;
	public GameObject SeHeart;
	public GameObject SeShock;
	
	private CharacterController con;
	private float playerWalk;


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

	//先住民に会う
	private IEnumerator movieMain() {


		if(UserData.instance.data.SEOn){
			SeNushi.audio.Play();
		}
		if(UserData.instance.data.SEOn){
			SeHeart.audio.Play();
		}
		
		iTween.MoveTo(movieCamera, iTween.Hash("x", 7.35f,"y", 0.151f,"z", 7.48f,"time", 5f,"easetype", iTween.EaseType.easeInQuad));
		
		yield return new WaitForSeconds(5.0f);
		
		// The heartbeat is cut just as the 5 s push-in ends. The first SeNushi sound runs 2.6 s
		// longer.
		SeHeart.audio.Stop();
		
		yield return new WaitForSeconds(2.6f);
		
		SeNushi.audio.Stop();
		
		
		if(UserData.instance.data.SEOn){
			SeShock.audio.Play();
		}
		
		yield return new WaitForSeconds(3.5f);
		
		if(UserData.instance.data.SEOn){
			SeNushi_2.audio.Play();
		}
		
		yield return new WaitForSeconds(3.5f);
		
		yield return new WaitForSeconds(3.0f);
		
		//移動
		con.transform.position = movieCamera.transform.position;
		con.transform.rotation = movieCamera.transform.rotation;
		Quaternion rot = con.transform.rotation;
		// Clearing the quaternion's x and z keeps only y and w, a rotation about the vertical
		// axis, so no pitch or roll reaches the player.
		rot.x = 0;
		rot.z = 0;
		con.transform.rotation = rot;
		
		SeNushi_2.audio.Stop();
		
		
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
