/*
 * Plays a cut-scene in which Ghost25 stays hidden until near the end. Start hides the main camera,
 * UI root and item camera and runs movieMain. movieMain lowers the camera, looks right and left,
 * pitches under a heartbeat sound and then snaps upward. It shows the ghost, then hands the
 * camera's pose to the player and re-enables the hidden objects. It sets Main.roomActionFlg and
 * destroys this object. Sound needs SEOn, and vibration needs VIBEOn.
 */
using UnityEngine;
using System.Collections;

public class FirstGhostAction25 : MonoBehaviour {
    public GameObject movieCamera;
    private GameObject characterObj;
    private GameObject mainCamera;
    private GameObject uiRoot;
    private GameObject itemCamera;
    public GameObject Ghost25;
    public GameObject SeNamakubi;
    public GameObject SeSakura;
    public GameObject SeShock;
    public GameObject SeHeart;

    private CharacterController con;
		
	void Start () {
        // Find sees only active objects, so Player, Main Camera, UI Root and ItemCamera must be
        // active here.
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
        // The ghost stays hidden for 0.5+0.5+1+0.5+1+2+5+3+3.5 = 17 s before it is shown.
        Ghost25.SetActive(false);
        if (UserData.instance.data.SEOn) { SeNamakubi.audio.Play(); }
        if (UserData.instance.data.VIBEOn) { Handheld.Vibrate(); }
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(movieCamera, iTween.Hash("y", -2.45f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        if (UserData.instance.data.SEOn) { SeSakura.audio.Play(); }

        // Each turn (y 90, back to 0, y -90, back to 0) waits exactly its own duration, so one
        // turn ends before the next begins.
        iTween.RotateTo(movieCamera, iTween.Hash("y", 90, "time", 1f));
        yield return new WaitForSeconds(1.0f);
        iTween.RotateTo(movieCamera, iTween.Hash("y", 0, "time", 0.5f));
        yield return new WaitForSeconds(0.5f);

        iTween.RotateTo(movieCamera, iTween.Hash("y", -90, "time", 1f));
        yield return new WaitForSeconds(1.0f);
        iTween.RotateTo(movieCamera, iTween.Hash("y", 0, "time", 0.5f));
        yield return new WaitForSeconds(2f);
        if (UserData.instance.data.SEOn) { SeHeart.audio.Play(); }
        // The 5 s pitch to x -15 ends with the 5 s wait; then the heartbeat is stopped
        // unconditionally and the camera jerks to x -50 in 0.3 s.
        iTween.RotateTo(movieCamera, iTween.Hash("x", -15, "time", 5f));

        yield return new WaitForSeconds(5f);
        SeHeart.audio.Stop();
        iTween.RotateTo(movieCamera, iTween.Hash("x", -50, "time", 0.3f));

        yield return new WaitForSeconds(3f);
        iTween.RotateTo(movieCamera, iTween.Hash("x", 5, "time", 2f));

        yield return new WaitForSeconds(3.5f);
        Ghost25.SetActive(true);
        yield return new WaitForSeconds(1.0f);
        if (UserData.instance.data.SEOn) { SeShock.audio.Play(); }
        yield return new WaitForSeconds(3f);

        // The rotation is copied as it stands, including the x 5 pitch left by the last turn.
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
