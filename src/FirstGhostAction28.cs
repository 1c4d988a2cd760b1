/*
 * Plays a cut-scene built around a blackout. Start hides the main camera, UI root and item camera
 * and runs movieMain. movieMain slides and shakes the camera and switches FirstGhostLight off.
 * After 2 s it powers the light back on through LightEffect and reveals Ghost28_2. It then turns
 * the camera and moves it in while Ghost28 slowly rotates. The player then takes a flattened
 * camera pose, the hidden objects return, Main.roomActionFlg is set, and this object is destroyed.
 * Sound effects need SEOn.
 */
using UnityEngine;
using System.Collections;

public class FirstGhostAction28 : MonoBehaviour {
    public GameObject movieCamera;
    private GameObject characterObj;
    private GameObject mainCamera;
    private GameObject uiRoot;
    private GameObject itemCamera;
    public GameObject Ghost28;
    public GameObject Ghost28_2;
    public GameObject SeShock;
    public GameObject SeSakura;
    public GameObject SeSakura_2;
    public GameObject SeHeart;

    private CharacterController con;
		
	void Start () {
        // Find sees only active objects, so these four must be active when Start runs.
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
        Ghost28_2.SetActive(false);
        yield return new WaitForSeconds(3.0f);
        iTween.MoveTo(movieCamera.gameObject, iTween.Hash("x", 9.57f, "time", 3.0f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(3.0f);
        iTween.ShakePosition(movieCamera, iTween.Hash("x", -20, "time", 1f));
        if (UserData.instance.data.SEOn) { SeSakura.audio.Play(); }
        yield return new WaitForSeconds(0.5f);
        // FirstGhostLight is looked up here, so it must be active at this point and carry a Light
        // and a LightEffect.
        Light Light = GameObject.Find("FirstGhostLight").light;
        Light.intensity = 0;
        yield return new WaitForSeconds(2f);
        Light.GetComponent<LightEffect>().powerOn();
        Ghost28_2.SetActive(true);
        if (UserData.instance.data.SEOn) { SeShock.audio.Play(); }
        yield return new WaitForSeconds(0.5f);
        if (UserData.instance.data.SEOn) { SeSakura_2.audio.Play(); }
        yield return new WaitForSeconds(2.0f);
        iTween.RotateTo(movieCamera, iTween.Hash("y", -45, "time", 1f));
        yield return new WaitForSeconds(1.5f);
        iTween.RotateTo(movieCamera, iTween.Hash("y", -90, "time", 1f));
        yield return new WaitForSeconds(1f);
        if (UserData.instance.data.SEOn) { SeHeart.audio.Play(); }
        // The 5 s camera move ends inside the 7 s wait, but Ghost28's 8 s turn is still about 1 s
        // short when this object is destroyed.
        iTween.MoveTo(movieCamera.gameObject, iTween.Hash("x", -1.225f, "y", -1.243f, "z", 8.35f, "time", 5f, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(Ghost28, iTween.Hash("y", 90, "time", 8f));
        yield return new WaitForSeconds(7f);

        con.transform.position = movieCamera.transform.position;
        con.transform.rotation = movieCamera.transform.rotation;
        // Zeroing the quaternion's x and z keeps only a turn about the vertical axis, so the
        // player is not left pitched or rolled.
        Quaternion rot = con.transform.rotation;
        rot.x = 0f;
        rot.z = 0f;
        con.transform.rotation = rot;
        // SeHeart is stopped whether or not SEOn let it play.
        SeHeart.audio.Stop();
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
