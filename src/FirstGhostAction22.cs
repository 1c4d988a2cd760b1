/*
 * Runs a wall ghost cutscene. The ghost's material starts fully transparent and fades in after the
 * movie camera turns and dollies toward it. Start caches the player and the gameplay objects,
 * hides them, starts movieMain and zeroes the ghost's alpha. The coroutine keeps changing the same
 * stored colour field during the fade. At the end it restores the hidden objects, places the
 * player at the camera's pose and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class FirstGhostAction22 : MonoBehaviour {
	
	public GameObject movieCamera;
	
	private GameObject characterObj;
	private GameObject mainCamera;
	private GameObject uiRoot;
	private GameObject itemCamera;
	
	public GameObject Ghost22;
	public GameObject SeKabe;
	public GameObject SeKabe_2;
	public GameObject SeSakura;
	public GameObject SeHeart;
	
	private Color matcolor; 
	
	private int waitTime;
	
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
		
		// The alpha is zeroed after StartCoroutine, but the coroutine's first step only plays a
		// sound and yields, so the ghost is transparent long before the fade. Reading
		// renderer.material gives this renderer its own material instance.
		matcolor = Ghost22.renderer.material.color;
		matcolor.a = 0;
		Ghost22.renderer.material.color = matcolor;
	}

	IEnumerator movieMain(){
		if(UserData.instance.data.SEOn){SeKabe.audio.Play();}
		yield return new WaitForSeconds(0.5f);
		if(UserData.instance.data.SEOn){SeSakura.audio.Play();}
		iTween.RotateTo (movieCamera, iTween.Hash("y",90,"time",1.0f));
		yield return new WaitForSeconds(1.0f);
		// The second turn starts right after the first, taking the view from 90 to 180 degrees.
		iTween.RotateTo (movieCamera, iTween.Hash("y",180,"time",1.0f));
		yield return new WaitForSeconds(3f);
		if(UserData.instance.data.SEOn){SeHeart.audio.Play();}
		iTween.MoveTo(movieCamera, iTween.Hash("z",7f,"time",5f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(7f);
		SeHeart.audio.Stop();
		if(UserData.instance.data.SEOn){SeKabe_2.audio.Play();}
		// Ten steps of 0.1 raise the alpha from 0 to about 1 over 10 × 0.07 = 0.7 seconds, writing
		// the colour back each step.
		for(int i=0 ;i<10 ;i++){
			matcolor.a = matcolor.a + 0.1f;
			Ghost22.renderer.material.color = matcolor;
			yield return new WaitForSeconds(0.07f);
		}
		yield return new WaitForSeconds(3f);
		//-END
		con.transform.position = movieCamera.transform.position;
		con.transform.rotation = movieCamera.transform.rotation;
		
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
