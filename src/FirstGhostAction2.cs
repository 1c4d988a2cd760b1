/*
 * Runs the closet ghost cutscene. It slides the movie camera over, opens a named closet door with
 * custom settings and then jerks the camera close for the shock. Start caches the player and the
 * gameplay objects, hides them and starts movieMain. The coroutine ends by putting the player at a
 * fixed position and heading, restoring the hidden objects and destroying its own GameObject.
 */
using UnityEngine;
using System.Collections;

public class FirstGhostAction2 : MonoBehaviour {
	
	public GameObject movieCamera;
	
	private GameObject characterObj;
	private GameObject mainCamera;
	private GameObject uiRoot;
	private GameObject itemCamera;
	
	public GameObject Ghost2;
	public GameObject SeGirl;
	public GameObject SeCloset;
	public GameObject SeShock;
	public GameObject SeSakura;
	public GameObject SeHeart;
	
	private CharacterController con;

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

	IEnumerator movieMain(){
		if(UserData.instance.data.SEOn){SeHeart.audio.Play();}
		// Only x is given, so the camera slides sideways for 3 seconds and then holds for 2 more
		// before the closet opens.
		iTween.MoveTo(movieCamera.gameObject, iTween.Hash("x",10f, "time",3.0f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(5f);
		if(UserData.instance.data.SEOn){SeCloset.audio.Play();}
		GameObject Closet = GameObject.Find("closet_door_2");
		DoorController door = Closet.GetComponent<DoorController>();
		// The door's speed, loop count and close time are set before openAndClose so that the call
		// runs with these values.
		door.openSpeed = 30f;
		door.loopNum = 1f;
		door.closeTime = 20f;
		door.openAndClose();
		yield return new WaitForSeconds(2f);
		SeHeart.audio.Stop();
		if(UserData.instance.data.SEOn){SeShock.audio.Play();}
		if(UserData.instance.data.SEOn){SeGirl.audio.Play();}
		// The 0.2 second move jerks the camera to a point near the closet for the shock.
		iTween.MoveTo(movieCamera, iTween.Hash("x",11.66f,"y",-2.5f,"z",11.94f, "time",0.2f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(3.5f);
		// Here the player is placed at fixed coordinates facing 92.3 degrees about the vertical
		// axis, not at the camera's final pose.
		con.transform.position = new Vector3(10.07f,-1.8f,11.65f);
		con.transform.rotation = Quaternion.Euler(new Vector3(0f,92.3f,0f));
		
		mainCamera.SetActive(true);
		uiRoot.SetActive(true);
		itemCamera.SetActive(true);
		Main.roomActionFlg = true;
		Destroy(gameObject);
		yield return null;
	}
	void Update () {
	}
}
