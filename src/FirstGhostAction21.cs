/*
 * Runs a peeping ghost cutscene. The movie camera glances around, dollies forward, and then the
 * ghost sinks away. Start caches the player and the gameplay objects, hides them and starts
 * movieMain. The coroutine then restores those objects, places the player at the camera's pose
 * without clearing its tilt, and destroys its own GameObject.
 */
using UnityEngine;
using System.Collections;

public class FirstGhostAction21 : MonoBehaviour {

	public GameObject movieCamera;
	
	private GameObject characterObj;
	private GameObject mainCamera;
	private GameObject uiRoot;
	private GameObject itemCamera;
	
	public GameObject Ghost21;
	public GameObject SeNozoku;
	public GameObject SeSakura;
	public GameObject SeShock;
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
		if(UserData.instance.data.SEOn){SeNozoku.audio.Play();}
		yield return new WaitForSeconds(0.5f);
		if(UserData.instance.data.SEOn){SeSakura.audio.Play();}
		// Four half-second turns, each followed by a half-second wait, sweep the view right,
		// centre, left and centre. The last turn is followed by a 3 second pause.
		iTween.RotateTo (movieCamera, iTween.Hash("y",90,"time",0.5f));
		yield return new WaitForSeconds(0.5f);
		iTween.RotateTo (movieCamera, iTween.Hash("y",0,"time",0.5f));
		yield return new WaitForSeconds(0.5f);
		iTween.RotateTo (movieCamera, iTween.Hash("y",-90,"time",0.5f));
		yield return new WaitForSeconds(0.5f);
		iTween.RotateTo (movieCamera, iTween.Hash("y",0,"time",0.5f));
		yield return new WaitForSeconds(3f);
		if(UserData.instance.data.SEOn){SeHeart.audio.Play();}
		// Only z is tweened, over 5 seconds, and the 7 second wait leaves the camera still for 2
		// seconds before the heartbeat stops.
		iTween.MoveTo(movieCamera, iTween.Hash("z",14f,"time",5f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(7f);
		SeHeart.audio.Stop();
		// The ghost is never hidden in this cutscene. It drops to y -15.8 over 5 seconds, and the
		// 6 second wait lets the move finish before play resumes.
		iTween.MoveTo(Ghost21, iTween.Hash("x",7.8f,"y",-15.8f,"z",19.8f,"time",5f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(6f);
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
