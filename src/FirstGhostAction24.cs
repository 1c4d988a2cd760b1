/*
 * Plays a timed cut-scene from the movie camera. Start finds and hides the main camera, UI root
 * and item camera, then runs movieMain as a coroutine. The camera slides, turns to y -60 before
 * Ghost24_2 appears, then tilts down and back before its last move. Sound effects play only while
 * SEOn is set. At the end the player takes the camera's pose, the hidden objects return,
 * Main.roomActionFlg is set to true, and this object is destroyed.
 */
using UnityEngine;
using System.Collections;

public class FirstGhostAction24 : MonoBehaviour {
    public GameObject movieCamera;
    private GameObject characterObj;
    private GameObject mainCamera;
    private GameObject uiRoot;
    private GameObject itemCamera;
    public GameObject Ghost24;
    public GameObject Ghost24_2;
    public GameObject SeShock;
    public GameObject SeButterfly;
    public GameObject SeSakura;
    private CharacterController con;
	
	// Use this for initialization
	void Start () {
        // Find sees only active objects, so these four must be active when Start runs, or the
        // lines below throw.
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
        Ghost24_2.SetActive(false);
        yield return new WaitForSeconds(3.0f);
        iTween.MoveTo(movieCamera.gameObject, iTween.Hash("x", 9.0f, "time", 3.0f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(3.0f);
        // The 1 s turn ends inside the 2 s wait, so Ghost24_2 appears with the camera already
        // facing y -60.
        iTween.RotateTo(movieCamera, iTween.Hash("y", -60, "time", 1f));
        yield return new WaitForSeconds(2.0f);
        Ghost24_2.SetActive(true);
        if (UserData.instance.data.SEOn){ SeShock.audio.Play(); }
        if (UserData.instance.data.SEOn) { SeButterfly.audio.Play(); }
        yield return new WaitForSeconds(0.5f);
        if (UserData.instance.data.SEOn) { SeSakura.audio.Play(); }
        yield return new WaitForSeconds(2.0f);
        iTween.RotateTo(movieCamera, iTween.Hash("y", -30, "time", 1f));
        yield return new WaitForSeconds(1.5f);
        // The pitch goes to x -30 with y held at -60, and the next turn levels it back to x 0;
        // each 1 s turn ends inside its 1.5 s wait.
        iTween.RotateTo(movieCamera, iTween.Hash("y", -60, "x", -30, "time", 1f));
        yield return new WaitForSeconds(1.5f);
        iTween.RotateTo(movieCamera, iTween.Hash("y", -60, "x", 0, "time", 1f));
        yield return new WaitForSeconds(1.5f);
        // The 4 s move ends just as the player is placed: five 0.5 s waits plus 1.5 s make 4 s.
        iTween.MoveTo(movieCamera.gameObject, iTween.Hash("x", 2.187f, "y", -0.53f, "z", 13.87f, "time", 4.0f, "easetype", iTween.EaseType.linear));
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
        con.transform.position = movieCamera.transform.position;
        con.transform.rotation = movieCamera.transform.rotation;
        // SeButterfly is stopped even when SEOn kept it from playing.
        SeButterfly.audio.Stop();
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
