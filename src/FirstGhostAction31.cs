/*
 * Plays a closet scare through a separate movie camera, then hands play back. Start finds and
 * hides the main camera, UI root and item camera and starts movieMain. movieMain slides and turns
 * the camera, opens the door found by name and swaps the ghost for its second form, with sounds
 * only when the SE setting is on, over 20 s of waits. Finally the door snaps shut, the player
 * takes the camera's pose, the hidden objects return, Main.roomActionFlg is set and the object
 * destroys itself.
 */
using System.Collections;
using UnityEngine;

public class FirstGhostAction31 : MonoBehaviour {

	public GameObject movieCamera;
	private GameObject characterObj;
	private GameObject mainCamera;
	private GameObject uiRoot;
	private GameObject itemCamera;
	public GameObject Ghost31;
	public GameObject Ghost31_2;
	public GameObject SeTumb;
	public GameObject SeDoll;
	public GameObject SeCloset;
	public GameObject SeShock;
	public GameObject SeSakura;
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

	private IEnumerator movieMain() {
		
		Ghost31_2.SetActive(false);
		
		// The 3 s slide to x 6.9 spans the next two waits (2.5 + 0.5 s), so the turn below starts
		// as the slide ends.
		iTween.MoveTo(movieCamera.gameObject, iTween.Hash("x", 6.9f,"time", 3.0f,"easetype", iTween.EaseType.linear));
		
		yield return new WaitForSeconds(2.5f);
		
		if(UserData.instance.data.SEOn){
			SeTumb.audio.Play();
		}
		
		yield return new WaitForSeconds(0.5f);
		
		if(UserData.instance.data.SEOn){
			SeSakura.audio.Play();
		}
		
		
		iTween.RotateTo(movieCamera,iTween.Hash("y",180,"time", 1f));
		
		yield return new WaitForSeconds(1.5f);
		
		if(UserData.instance.data.SEOn){
			SeHeart.audio.Play();
		}
		
		yield return new WaitForSeconds(3f);
		
		if(UserData.instance.data.SEOn){
			SeCloset.audio.Play();
		}
		
		GameObject Closet = GameObject.Find("closet_door_4");
		// The door opens over 5 s, starting at 7.5 s into the scene. It is fully open at 12.5 s,
		// before the forward move starts at 13.5 s.
		iTween.RotateTo(Closet, iTween.Hash("y",90f,"time", 5f));
		
		yield return new WaitForSeconds(2f);
		SeHeart.audio.Stop();
		
		yield return new WaitForSeconds(4f);
		
		iTween.MoveTo(movieCamera.gameObject, iTween.Hash("z", 5.5f,"time", 2.0f,"easetype", iTween.EaseType.linear));
	
		yield return new WaitForSeconds(4.0f);
		

		
		Ghost31.SetActive(false);
		Ghost31_2.SetActive(true);
		
		if(UserData.instance.data.SEOn){
			SeShock.audio.Play();
		}
		
		if(UserData.instance.data.SEOn){
			SeDoll.audio.Play();
		}
		
		yield return new WaitForSeconds(2.5f);
		
		SeDoll.audio.Stop();
		
		// iTween runs this tween on the door object itself, so the 0.1 s close still completes
		// after this object is destroyed later in the same step.
		iTween.RotateTo(Closet, iTween.Hash("y",0,"time", 0.1f));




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
