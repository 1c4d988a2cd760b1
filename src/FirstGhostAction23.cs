/*
 * Plays a timed cut-scene from the movie camera. Start finds and hides the player's main camera,
 * UI root and item camera, then runs movieMain as a coroutine. movieMain moves and turns
 * movieCamera with iTween, reveals Ghost23_2, and plays each sound effect only while UserData's
 * SEOn flag is set. At the end the player takes the camera's pose, the three objects are
 * re-enabled, Main.roomActionFlg is set to true, and this object destroys itself.
 */
using UnityEngine;
using System.Collections;

public class FirstGhostAction23 : MonoBehaviour {
    public GameObject movieCamera;
    private GameObject characterObj;
    private GameObject mainCamera;
    private GameObject uiRoot;
    private GameObject itemCamera;
    public GameObject Ghost23;
    public GameObject Ghost23_2;
    public GameObject SeShock;
    public GameObject SeRaven;
    public GameObject SeSakura;
    private CharacterController con;
	
	// Use this for initialization
	void Start () {
        // GameObject.Find returns only active objects, so Player, Main Camera, UI Root and
        // ItemCamera must exist and be active here, or the calls below throw.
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

    IEnumerator movieMain() {
        Ghost23_2.SetActive(false);
        yield return new WaitForSeconds(3.0f);
        iTween.MoveTo(movieCamera.gameObject, iTween.Hash("x", 9.0f, "time", 3.0f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(3.0f);
        Ghost23_2.SetActive(true);
        if (UserData.instance.data.SEOn){ SeShock.audio.Play(); }
        if (UserData.instance.data.SEOn) { SeRaven.audio.Play(); }
        yield return new WaitForSeconds(0.5f);
        if (UserData.instance.data.SEOn) { SeSakura.audio.Play(); }
        yield return new WaitForSeconds(2.0f);
        iTween.RotateTo(movieCamera, iTween.Hash("y", -30, "time", 1f));
        yield return new WaitForSeconds(1.5f);
        iTween.RotateTo(movieCamera, iTween.Hash("y", -90, "time", 1f));
        yield return new WaitForSeconds(3.0f);
        // The 4 s move is timed to end with the waits below: five 0.5 s waits plus 1.5 s make 4 s
        // before the player takes the camera's pose.
        iTween.MoveTo(movieCamera.gameObject, iTween.Hash("x", -1.47f, "y", -2.0f, "z", 6.44f, "time", 4.0f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        if (UserData.instance.data.SEOn) { SeSakura.audio.Play(); }
        yield return new WaitForSeconds(0.5f);
        if (UserData.instance.data.SEOn) { SeSakura.audio.Play(); }
        yield return new WaitForSeconds(0.5f);
        if (UserData.instance.data.SEOn) { SeSakura.audio.Play(); }
        yield return new WaitForSeconds(0.5f);
        if (UserData.instance.data.SEOn) { SeSakura.audio.Play(); }
        yield return new WaitForSeconds(0.5f);
        yield return new WaitForSeconds(1.5f);

        // The pose is copied before the hidden objects come back; SeRaven is stopped whether or
        // not SEOn let it start.
        con.transform.position = movieCamera.transform.position;
        con.transform.rotation = movieCamera.transform.rotation;
        SeRaven.audio.Stop();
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
