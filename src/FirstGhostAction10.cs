/*
 * Runs a cutscene with the main camera, UI and item camera hidden: the light named FirstGhostLight
 * flickers, sounds play when SEOn is set, movieCamera turns and the light is restored. The player
 * then takes the camera's pose, the hidden objects return, Main.roomActionFlg is set and the
 * object destroys itself.
 */
using UnityEngine;
using System.Collections;

public class FirstGhostAction10 : MonoBehaviour {
	public GameObject movieCamera;
	GameObject characterObj;
	GameObject mainCamera;
	GameObject uiRoot;
	GameObject itemCamera;
	public GameObject Ghost10;
	public GameObject SeShock;
	public GameObject SeHaigo;
	public GameObject SeSakura;
	public GameObject SeBell;
	CharacterController con;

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
	
	private IEnumerator movieMain(){
		if(UserData.instance.data.VIBEOn) {
			Handheld.Vibrate();
		}
		Light Light;
		// The flicker below steps intensity between 0, 2.04 and 1.04 over 1.3 s, then stays dark
		// for 1.5 s before the bell.
		Light = GameObject.Find("FirstGhostLight").light;
		Light.intensity = 0.0f;
		yield return new WaitForSeconds(0.2f);
		Light.intensity = 2.04f;
		yield return new WaitForSeconds(0.4f);
		Light.intensity = 0.0f;
		yield return new WaitForSeconds(0.2f);
		Light.intensity = 2.04f;
		yield return new WaitForSeconds(0.1f);
		Light.intensity = 0.0f;
		yield return new WaitForSeconds(0.2f);
		Light.intensity = 1.04f;
		yield return new WaitForSeconds(0.2f);
		Light.intensity = 0.0f;
		yield return new WaitForSeconds(1.5f);
		if(UserData.instance.data.SEOn) {
			SeBell.audio.Play();
		}
		yield return new WaitForSeconds(2f);
		if(UserData.instance.data.SEOn) {
			SeHaigo.audio.Play();
		}
		yield return new WaitForSeconds(1f);
		if(UserData.instance.data.SEOn) {
			SeSakura.audio.Play();
		}
		yield return new WaitForSeconds(2f);

		// The 6 s turn to absolute y -90 overlaps the next waits of 2.2 s and 3 s, so control
		// returns about 5.2 s into it.
		iTween.RotateTo(movieCamera, iTween.Hash("y", -90, "time", 6f));
		yield return new WaitForSeconds(2.2f);
		// powerOn sets intensity 1.04 and range 20 on this light's LightEffect.
		Light.GetComponent<LightEffect>().powerOn();
		
		if(UserData.instance.data.SEOn) {
			SeShock.audio.Play();
		}
		yield return new WaitForSeconds(3f);
		// The player takes the camera's current position and rotation, so gameplay resumes from
		// the cutscene viewpoint.
		con.transform.position = movieCamera.transform.position;
		con.transform.rotation = movieCamera.transform.rotation;

		mainCamera.SetActive(true);
		uiRoot.SetActive(true);
		itemCamera.SetActive(true);
		Main.roomActionFlg = true;
		Destroy(gameObject);
		yield return null;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
