/*
 * Plays a cut-scene that only moves the movie camera, with no ghost shown or hidden by this code.
 * Start hides the main camera, UI root and item camera and runs movieMain. movieMain turns the
 * camera around, lowers it while it rolls, and plays sound cues when SEOn is set. It drops the
 * camera sharply and hands a flattened camera pose to the player. It then re-enables the hidden
 * objects, sets Main.roomActionFlg and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class FirstGhostAction26 : MonoBehaviour {
    public GameObject movieCamera;
    private GameObject characterObj;
    private GameObject mainCamera;
    private GameObject uiRoot;
    private GameObject itemCamera;
    public GameObject Ghost26;
    public GameObject SeBoy;
    public GameObject SeHeart;
    public GameObject SeSakura;
    public GameObject SeShock;

    private CharacterController con;
		
	void Start () {
        // Find sees only active objects, so all four named objects must be active when Start runs.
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
        // Each turn is given a wait equal to its time, so the turns to y 80 and y 150 run one
        // after the other.
        iTween.RotateTo(movieCamera, iTween.Hash("y", 80, "time", 1f));
        yield return new WaitForSeconds(1.0f);
        iTween.RotateTo(movieCamera, iTween.Hash("y", 150, "time", 1.5f));
        yield return new WaitForSeconds(1.5f);
        if (UserData.instance.data.SEOn) { SeBoy.audio.Play(); }
        yield return new WaitForSeconds(0.5f);
        if (UserData.instance.data.SEOn) { SeSakura.audio.Play(); }
        iTween.RotateTo(movieCamera, iTween.Hash("y", -90, "time", 1f));
        yield return new WaitForSeconds(3f);
        if (UserData.instance.data.SEOn) { SeHeart.audio.Play(); }
        iTween.MoveTo(movieCamera.gameObject, iTween.Hash("y", -3.4f, "z", 12.58f, "time", 5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1.5f);
        // The 10 s roll starts 1.5 s into the move, but only 3.5 + 3 = 6.5 s pass before the pose
        // is copied, so the camera is still mid-roll.
        iTween.RotateTo(movieCamera, iTween.Hash("z", -75, "time", 10f));
        yield return new WaitForSeconds(3.5f);
        SeHeart.audio.Stop();
        if (UserData.instance.data.SEOn) { SeBoy.audio.Play(); }
        if (UserData.instance.data.SEOn) { SeShock.audio.Play(); }
        // The 5 s move began 1.5 + 3.5 = 5 s earlier, so it has ended before this 0.2 s drop
        // starts.
        iTween.MoveTo(movieCamera.gameObject, iTween.Hash("y", -3.9f, "time", 0.2f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(3f);

        con.transform.position = movieCamera.transform.position;
        con.transform.rotation = movieCamera.transform.rotation;

        // Setting only the quaternion's x and z to zero leaves y and w, a turn about the vertical
        // axis, which drops the pitch and the unfinished roll from the player's rotation.
        Quaternion rot = con.transform.rotation;
        rot.x = 0f;
        rot.z = 0f;
        con.transform.rotation = rot;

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
