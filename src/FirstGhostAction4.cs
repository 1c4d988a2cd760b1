/*
 * Plays a scripted scare through a separate movie camera, then hands play back. Start finds and
 * hides the main camera, UI root and item camera and starts movieMain. movieMain zeroes the light
 * named FirstGhostLight, jerks the camera through three quick turns and drifts it to y -85. It
 * then shows the ghost, calls powerOn on the light's LightEffect, and plays sound and vibration as
 * the settings allow. After 14.5 s of waits the player takes the camera's pose, the hidden objects
 * return, Main.roomActionFlg is set and the object destroys itself.
 */
using System.Collections;
using UnityEngine;

public class FirstGhostAction4 : MonoBehaviour {

	public GameObject movieCamera;
	private GameObject characterObj;
	private GameObject mainCamera;
	private GameObject uiRoot;
	private GameObject itemCamera;
	
	public GameObject Ghost4;
	public GameObject SeShock;
	public GameObject SeHeart;
	public GameObject Sebaby;
	public GameObject SeSakura;
	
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

	private IEnumerator movieMain() {
		
		GameObject lightObj = GameObject.Find("FirstGhostLight");
		
		Light Light = lightObj.light;
		Light.intensity = 0;
		
		if(UserData.instance.data.SEOn){
			SeShock.audio.Play();
		}
		yield return new WaitForSeconds(0.5f);
		if(UserData.instance.data.SEOn){
			SeHeart.audio.Play();
		}
		if(UserData.instance.data.SEOn){
			SeSakura.audio.Play();
		}
		
		// Each 0.5 s turn has a matching 0.5 s wait, so the turns run in order: -45, -125, then
		// -90.
		iTween.RotateTo(movieCamera, iTween.Hash("y", -45,"time", 0.5f));
		yield return new WaitForSeconds(0.5f);
		iTween.RotateTo(movieCamera, iTween.Hash("y", -125,"time", 0.5f));
		yield return new WaitForSeconds(0.5f);
		iTween.RotateTo(movieCamera, iTween.Hash("y", -90,"time", 0.5f));
		yield return new WaitForSeconds(0.5f);
		
		yield return new WaitForSeconds(1.5f);
		
		if(UserData.instance.data.SEOn){
			Sebaby.audio.Play();
		}
		
		iTween.RotateTo(movieCamera, iTween.Hash("y", -85,"time", 5f));
		
		yield return new WaitForSeconds(5.0f);
		SeHeart.audio.Stop();
		
		yield return new WaitForSeconds(3.0f);
		
		Ghost4.SetActive(true);
		
		if(UserData.instance.data.SEOn){
			SeShock.audio.Play();
		}
		
		// GetComponent is called on the Light, so LightEffect must sit on the same object as
		// FirstGhostLight's light.
		Light.GetComponent<LightEffect>().powerOn();
		
		if(UserData.instance.data.VIBEOn){
			Handheld.Vibrate();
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
