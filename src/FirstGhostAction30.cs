/*
 * Plays a scripted scare through a separate movie camera, then hands play back. Start finds and
 * hides the main camera, UI root and item camera and starts movieMain. movieMain shakes, slides
 * and turns the camera with iTween, sends the ghost across the room and plays sounds only when the
 * SE setting is on. The waits add up to 15.3 s. Then the player takes the camera's position and a
 * yaw-only rotation, the SeWhale sound stops, the hidden objects return, Main.roomActionFlg is set
 * and the object destroys itself.
 */
using System.Collections;
using UnityEngine;

public class FirstGhostAction30 : MonoBehaviour {

	public GameObject movieCamera;
	private GameObject characterObj;
	private GameObject mainCamera;
	private GameObject uiRoot;
	private GameObject itemCamera;
	public GameObject Ghost30;
	public GameObject SeWhale;
	public GameObject SeSakura;
	public GameObject SeShock;
	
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

	// クジラクッション
	private IEnumerator movieMain() {
		
		
		Ghost30.SetActive(false);
		
		yield return new WaitForSeconds(0.3f);
		
		if(UserData.instance.data.SEOn){
			SeWhale.audio.Play();
		}
		
		// The shake lasts 1 s along x. Vibration follows only when the VIBE setting is on.
		iTween.ShakePosition(movieCamera, iTween.Hash("x",-1,"time",1));
		
		if(UserData.instance.data.VIBEOn){
			Handheld.Vibrate();
		}
		
		yield return new WaitForSeconds(1);
		
		iTween.MoveTo(movieCamera, iTween.Hash("x", 6.25f,"y", -3.14f,"time", 0.2f,"easetype", iTween.EaseType.easeInQuad));
		
		if(UserData.instance.data.SEOn){
			SeSakura.audio.Play();
		}
		yield return new WaitForSeconds(2.5f);
		
		// Each turn starts only after the previous one's wait, so the three run one after another:
		// y 10 over 0.5 s, 120 over 1 s, then back to 90.
		iTween.RotateTo(movieCamera, iTween.Hash("y",10,"time", 0.5f));
		yield return new WaitForSeconds(0.5f);
		iTween.RotateTo(movieCamera, iTween.Hash("y",120,"time", 1f));
		yield return new WaitForSeconds(1f);
		iTween.RotateTo(movieCamera, iTween.Hash("y",90,"time", 0.5f));
		
		yield return new WaitForSeconds(3f);
		
		Ghost30.SetActive(true);
		// The ghost's 5 s linear move outlasts the next 2 s wait. The 4 s camera tilt to x -30
		// then runs inside the following 5 s wait, so both finish before the player is moved.
		iTween.MoveTo(Ghost30, iTween.Hash("x",4.897f,"y",1.512f,"z",7f,"time", 5f,"easetype", iTween.EaseType.linear));
		
		if(UserData.instance.data.SEOn){
			SeWhale.audio.Play();
		}
		
		if(UserData.instance.data.SEOn){
			SeShock.audio.Play();
		}

		yield return new WaitForSeconds(2f);
		
		iTween.RotateTo(movieCamera, iTween.Hash("x",-30,"time", 4f));
		
		yield return new WaitForSeconds(5f);
		
		//移動
		con.transform.position = movieCamera.transform.position;
		con.transform.rotation = movieCamera.transform.rotation;
		Quaternion rot = con.transform.rotation;
		// Zeroing the quaternion's x and z leaves only its y and w parts, a rotation about the
		// vertical axis, so the -30 pitch from the tilt is not passed to the player.
		rot.x = 0;
		rot.z = 0;
		con.transform.rotation = rot;
		
		SeWhale.audio.Stop();
		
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
