/*
 * Plays a scripted scene through a separate movie camera, then hands play back. Start finds and
 * hides the main camera, UI root and item camera and starts movieMain. movieMain sends the ghost
 * on an 11 s move and starts an 8 s camera move 3 s in, so both end together. It also starts the
 * light's power-down through LightEffect and waits 11 s (3+5+3). Then the player takes the
 * camera's pose, both sounds stop, the hidden objects return, Main.roomActionFlg is set and the
 * object destroys itself.
 */
using System.Collections;
using UnityEngine;

public class FirstGhostAction5 : MonoBehaviour {

	public GameObject movieCamera;
	private GameObject characterObj;
	private GameObject mainCamera;
	private GameObject uiRoot;
	private GameObject itemCamera;
	
	public GameObject Ghost5;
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

	// ハウスマスター消え
	private IEnumerator movieMain() {
		
		
		if(UserData.instance.data.SEOn){
			Ghost5.audio.Play();
		}
		
		iTween.MoveTo(Ghost5.gameObject, iTween.Hash("x", 10.5f,"y", -3.5f,"z", 6.96f,"time", 11f,"easetype", iTween.EaseType.easeInQuad));
		
		yield return new WaitForSeconds(3f);
		
		if(UserData.instance.data.SEOn){
			SeHeart.audio.Play();
		}
		iTween.MoveTo(movieCamera.gameObject, iTween.Hash("x", 12f,"y", -1.44f,"z", 6.82f,"time", 8f,"easetype", iTween.EaseType.easeInQuad));
		GameObject lightObj = GameObject.Find("FirstGhostLight");
		
		Light Light = lightObj.light;
		// The power-down is only started here. The coroutine waits just the remaining 8 s, not for
		// the power-down itself.
		Light.GetComponent<LightEffect>().startPowerDown();
		
		yield return new WaitForSeconds(5.0f);
		
		
		
		yield return new WaitForSeconds(3.0f);

		//移動
		con.transform.position = movieCamera.transform.position;
		con.transform.rotation = movieCamera.transform.rotation;
		
		Ghost5.audio.Stop();
		SeHeart.audio.Stop();
		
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
