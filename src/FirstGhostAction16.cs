/*
 * Runs a ghost cutscene that sweeps the inspector-assigned movie camera around and then reveals
 * the ghost. Start caches the player and the gameplay camera, UI and item camera, hides those
 * three and starts movieMain. The coroutine pans, tilts and moves the camera in timed steps, shows
 * the ghost with a sound and then restores the hidden objects. Before it destroys itself, it moves
 * the player to the camera's final position and rotation.
 */
using UnityEngine;
using System.Collections;

public class FirstGhostAction16 : MonoBehaviour {

	public GameObject movieCamera;

	private GameObject characterObj;
	private GameObject mainCamera;
	private GameObject uiRoot;
	private GameObject itemCamera;

	public GameObject Ghost16;
	public GameObject SeKimoi;
	public GameObject SeShock;
	public GameObject SeSakura;
	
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
		// The ghost stays hidden until the reveal, after 1 + 0.5 + 1 + 1 + 0.5 + 1 + 0.5 + 3 + 3 =
		// 11.5 seconds of waits.
		Ghost16.SetActive(false);
		yield return new WaitForSeconds(1f);
		if(UserData.instance.data.SEOn){SeKimoi.audio.Play();}
		yield return new WaitForSeconds(0.5f);
		if(UserData.instance.data.SEOn){SeSakura.audio.Play();}
		yield return new WaitForSeconds(1f);
		// Each wait equals its tween's time, so the camera looks left, back, right and back in
		// order and no two rotations overlap.
		iTween.RotateTo(movieCamera,iTween.Hash("y",-90f,"time",1.0f));
		yield return new WaitForSeconds(1.0f);
		iTween.RotateTo(movieCamera,iTween.Hash("y",0f,"time",0.5f));
		yield return new WaitForSeconds(0.5f);
		iTween.RotateTo(movieCamera,iTween.Hash("y",90f,"time",1.0f));
		yield return new WaitForSeconds(1.0f);
		iTween.RotateTo(movieCamera,iTween.Hash("y",0f,"time",0.5f));
		yield return new WaitForSeconds(0.5f);
		iTween.RotateTo (movieCamera, iTween.Hash("x",-30f,"time",3.0f));
		yield return new WaitForSeconds(3f);
		iTween.MoveTo(movieCamera, iTween.Hash("x",6.04f,"y",-0.56f,"z",8.81f,"time",3.0f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(3f);
		SeKimoi.audio.Stop();
		if(UserData.instance.data.SEOn){SeShock.audio.Play();}
		Ghost16.SetActive(true);

		yield return new WaitForSeconds(5f);
		//-END
		con.transform.position = movieCamera.transform.position;
		con.transform.rotation = movieCamera.transform.rotation;
		// The rotation is copied out, edited and written back because Transform.rotation returns a
		// copy of the quaternion.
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
