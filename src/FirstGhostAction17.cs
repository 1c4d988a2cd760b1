/*
 * Runs a kitchen ghost cutscene. It moves the movie camera, spawns a blood effect, hides a knife
 * and then shows the ghost. Start caches the player and the gameplay objects, hides them and
 * starts movieMain. When the coroutine finishes, it restores those objects and places the player
 * at the camera's pose with its x and z rotation parts cleared. It then destroys its own
 * GameObject.
 */
using UnityEngine;
using System.Collections;

public class FirstGhostAction17 : MonoBehaviour {

	public GameObject movieCamera;

	private GameObject characterObj;
	private GameObject mainCamera;
	private GameObject uiRoot;
	private GameObject itemCamera;

	public GameObject Ghost17;
	public GameObject SeHimei;
	public GameObject SeShock;
	public GameObject SeSakura;

	private CharacterController con;
	private UserData userData;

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
		Ghost17.SetActive(false);
		// The camera's 3 second move ends halfway through the 6 second wait, so the view holds
		// still for 3 seconds before the shock.
		iTween.MoveTo(movieCamera, iTween.Hash("x",7.5f,"y",-1.63f,"z",9.69f,"time",3.0f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(6f);
		if(UserData.instance.data.SEOn){SeShock.audio.Play();}
		// The effect prefab is loaded by its Resources path and instantiated with the position
		// stored in the prefab. If the asset were missing, Load would return null and Instantiate
		// would fail.
		GameObject bloodFloorPrefab = (GameObject)Resources.Load( "effect/horror_wall_02");
		GameObject bFloor = (GameObject)Instantiate (bloodFloorPrefab);
		// Find only sees active objects, so the knife must still be visible when this line runs,
		// or Find returns null and the call throws.
		GameObject.Find("Kitchen knife").SetActive(false);
		yield return new WaitForSeconds(0.5f);
		if(UserData.instance.data.SEOn){SeSakura.audio.Play();}
		yield return new WaitForSeconds(1.5f);
		Ghost17.SetActive(true);
		yield return new WaitForSeconds(1f);
		if(UserData.instance.data.SEOn){SeShock.audio.Play();}
		yield return new WaitForSeconds(5f);
		//-END
		con.transform.position = movieCamera.transform.position;
		con.transform.rotation = movieCamera.transform.rotation;
		Quaternion rot = con.transform.rotation;
		rot.x = 0f;//（Xを0にしないと1人称人称視点のときゲームオブジェクトがついてこない。）
		rot.z = 0f;
		con.transform.rotation = rot;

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
