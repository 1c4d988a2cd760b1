/*
 * Plays a timed ghost cutscene through a movie camera assigned in the inspector, then gives play
 * back. Start looks up the player, main camera, UI root and item camera, hides the last three and
 * starts movieMain. That coroutine moves the ghost, dims a light, flashes black overlays and plays
 * sounds. It then restores the hidden objects, places the player at the movie camera's pose and
 * destroys its own GameObject.
 */
using UnityEngine;
using System.Collections;

public class FirstGhostAction15 : MonoBehaviour
{

	public GameObject movieCamera;

	private GameObject characterObj;
	private GameObject mainCamera;
	private GameObject uiRoot;
	private GameObject itemCamera;

	public GameObject Ghost15;
	public GameObject SeHeart;
	public GameObject SeSakura;
	public GameObject SeGyaa;
	public GameObject blackwall;
	public GameObject blackQuad;

	private CharacterController con;

	void Start () {

		// Every lookup runs before anything is deactivated, because GameObject.Find returns only
		// active objects and could not fetch these again once they are hidden.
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
		if(UserData.instance.data.SEOn){Ghost15.audio.Play();}
		// The 5 second glide outlasts the 3 second wait, so the ghost is still moving while the
		// light dims and stops during the black wall phase (3 + 1.5 = 4.5 s, then 0.5 s more).
		iTween.MoveTo(Ghost15.gameObject, iTween.Hash("x",6.5f,"y",-3.5f,"z",6.96f,"time",5f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(3f);
		if(UserData.instance.data.SEOn){SeHeart.audio.Play();}
		Light Light = GameObject.Find("FirstGhostLight").light;
		Light.GetComponent<LightEffect>().startPowerDown();
		yield return new WaitForSeconds(1.5f);
		if(UserData.instance.data.SEOn){SeSakura.audio.Play();}
		blackwall.SetActive(true);
		yield return new WaitForSeconds(6f);
		blackwall.SetActive(false);
		blackQuad.SetActive(true);
		SeHeart.audio.Stop();
		// While the black quad covers the view, the ghost is snapped straight to a new spot
		// instead of being tweened.
		Ghost15.transform.position = new Vector3(10.31f,-3.62f,6.81f);
		if(UserData.instance.data.SEOn){SeGyaa.audio.Play();}
		yield return new WaitForSeconds(3f);
		//-END
		con.transform.position = movieCamera.transform.position;
		con.transform.rotation = movieCamera.transform.rotation;
		SeGyaa.audio.Stop();
		blackQuad.SetActive(false);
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
