/*
 * Plays a scripted scare through a separate movie camera, then hands play back. Start finds and
 * hides the main camera, UI root and item camera and starts movieMain. movieMain darkens the light
 * named FirstGhostLight, jerks the camera through quick turns and then drifts it slowly. It then
 * reveals the ghost with sound and optional vibration. The waits total 14.5 s. Afterwards the
 * player takes the camera's pose, the death sound stops, the hidden objects return,
 * Main.roomActionFlg is set and the object destroys itself.
 */
using System.Collections;
using UnityEngine;

public class FirstGhostAction34 : MonoBehaviour {

	public GameObject movieCamera;
	private GameObject characterObj;
	private GameObject mainCamera;
	private GameObject uiRoot;
	private GameObject itemCamera;
	
	public GameObject Ghost34;
	public GameObject SeShock;
	public GameObject SeHeart;
	public GameObject SeDeath;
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
		// The intensity is set to zero here, and this coroutine does not raise it again.
		Light.intensity = 0;
		
		if(UserData.instance.data.SEOn){
			SeShock.audio.Play();
		}
		yield return new WaitForSeconds(0.5f);
		if(UserData.instance.data.SEOn){
			SeSakura.audio.Play();
		}
		if(UserData.instance.data.SEOn){
			SeHeart.audio.Play();
		}
		
		// Each 0.5 s turn has a matching 0.5 s wait, so the camera goes to y -45, swings past to
		// -125 and settles at -90 before the 1.5 s pause.
		iTween.RotateTo(movieCamera, iTween.Hash("y", -45,"time", 0.5f));
		yield return new WaitForSeconds(0.5f);
		iTween.RotateTo(movieCamera, iTween.Hash("y", -125,"time", 0.5f));
		yield return new WaitForSeconds(0.5f);
		iTween.RotateTo(movieCamera, iTween.Hash("y", -90,"time", 0.5f));
		yield return new WaitForSeconds(0.5f);
		
		yield return new WaitForSeconds(1.5f);
		
		if(UserData.instance.data.SEOn){
			SeDeath.audio.Play();
		}
		
		iTween.RotateTo(movieCamera, iTween.Hash("y", -95,"time", 5f));
		
		yield return new WaitForSeconds(5.0f);
		// Both sounds are cut when the slow 5 s turn to -95 ends. SeDeath plays again at the
		// reveal and is stopped a second time before play returns.
		SeHeart.audio.Stop();
		SeDeath.audio.Stop();
		
		yield return new WaitForSeconds(3.0f);
		
		Ghost34.SetActive(true);
		
		if(UserData.instance.data.SEOn){
			SeShock.audio.Play();
		}
		if(UserData.instance.data.SEOn){
			SeDeath.audio.Play();
		}
		
		if(UserData.instance.data.VIBEOn){
			Handheld.Vibrate();
		}
		

		yield return new WaitForSeconds(3.0f);
		
		//移動
		con.transform.position = movieCamera.transform.position;
		con.transform.rotation = movieCamera.transform.rotation;
		
		SeDeath.audio.Stop();
		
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
