/*
 * Plays a cut-scene with a flickering light and a flurry of on-screen words. Start hides the main
 * camera, UI root and item camera and runs movieMain. movieMain flickers FirstGhostLight and turns
 * the camera. It then starts the camera's final move and spawns 20 random word prefabs under
 * Word_Camera, each faded in and out by its own dispJUON coroutine. After the spawning, Ghost27 is
 * swapped for Ghost27_2, the light's LightEffect is powered on, and sounds change. Five seconds
 * later the player takes the camera's pose, the hidden objects return, Main.roomActionFlg is set,
 * and this object is destroyed.
 */
using UnityEngine;
using System.Collections;

public class FirstGhostAction27 : MonoBehaviour {
    public GameObject movieCamera;
    private GameObject characterObj;
    private GameObject mainCamera;
    private GameObject uiRoot;
    private GameObject itemCamera;
    public GameObject Ghost27;
    public GameObject Ghost27_2;
    public GameObject SeShock;
    public GameObject SeMale;
    public GameObject SeMale_2;
    public GameObject SeSakura;
    private CharacterController con;
	
	// Use this for initialization
	void Start () {
        // Find sees only active objects, so Player, Main Camera, UI Root and ItemCamera must be
        // active when Start runs.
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
        Ghost27_2.SetActive(false);
        // FirstGhostLight must be active and have a Light. The flicker steps through intensities
        // 0, 2.04, 0, 2.04, 0, 1.04 and 0 over 1.3 s, then stays dark for 1.5 s.
        Light Light = GameObject.Find("FirstGhostLight").light;
        Light.intensity = 0;
        yield return new WaitForSeconds(0.2f);
        Light.intensity = 2.04f;
        yield return new WaitForSeconds(0.4f);
        if (UserData.instance.data.SEOn) { SeSakura.audio.Play(); }
        Light.intensity = 0;
        yield return new WaitForSeconds(0.2f);
        Light.intensity = 2.04f;
        yield return new WaitForSeconds(0.1f);
        Light.intensity = 0;
        yield return new WaitForSeconds(0.2f);
        Light.intensity = 1.04f;
        yield return new WaitForSeconds(0.2f);
        Light.intensity = 0;
        yield return new WaitForSeconds(1.5f);
        if (UserData.instance.data.SEOn) { SeMale.audio.Play(); }
        yield return new WaitForSeconds(3f);
        iTween.RotateTo(movieCamera, iTween.Hash("y", -155, "time", 1f));
        yield return new WaitForSeconds(3f);
        // This 7 s easeInQuad move runs while the words spawn, and the loop does not wait for it.
        iTween.MoveTo(movieCamera, iTween.Hash("x", -0.75f, "y", -2.93f, "z", 6.87f, "time", 7f, "easetype", iTween.EaseType.easeInQuad));
        // Random.Range(0, 2) on ints excludes 2, so each word is one of two prefabs with even
        // odds. The random gaps of 0 to 0.5 s average 0.25 s, about 5 s over 20 words.
        for (int i = 0; i < 20; i++) {
            string maleTexName = Random.Range(0, 2) == 0 ? "tex_shinitai" : "tex_murida";
            Debug.Log("maleTex:" + maleTexName);
            // The prefab must exist at this path under a Resources folder, or the Instantiate call
            // fails.
            GameObject malePrefab = (GameObject)Resources.Load("Ghost/surpriseTex/" + maleTexName);
            GameObject maleObj = (GameObject)Instantiate(malePrefab);
            maleObj.transform.parent = GameObject.Find("Word_Camera").transform;
            // Each word gets a random point in Word_Camera's local space, x from -500 to 500, y
            // from -250 to 250 and z 0, at double scale.
            maleObj.transform.localPosition = new Vector3(Random.Range(-500.0f, 500.0f), Random.Range(-250.0f, 250.0f), 0);
            maleObj.transform.localScale = new Vector3(2, 2, 2);
            StartCoroutine(dispJUON(maleObj));
            yield return new WaitForSeconds(Random.Range(0.0f, 0.5f));
        }
        yield return null;

        Ghost27.SetActive(false);
        Ghost27_2.SetActive(true);
        Light.GetComponent<LightEffect>().powerOn();
        SeMale.audio.Stop();
        if (UserData.instance.data.SEOn) { SeShock.audio.Play(); }
        if (UserData.instance.data.SEOn) { SeMale_2.audio.Play(); }
        // A word's fade takes 2 s and ends before these 5 s do, so every dispJUON finishes before
        // Destroy stops this component's coroutines.
        yield return new WaitForSeconds(5f);
        con.transform.position = movieCamera.transform.position;
        con.transform.rotation = movieCamera.transform.rotation;
        SeMale_2.audio.Stop();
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

    /// <summary>
    /// Fades one word: five +0.2 alpha steps 0.1 s apart, a 0.5 s hold, then ten -0.1 steps over 1
    /// s, 2 s in all. From alpha 0 it rises to 1 and falls back to 0 before the object is
    /// destroyed.
    /// </summary>
    IEnumerator dispJUON(GameObject maleObj) {
        UITexture uiTex = maleObj.GetComponent<UITexture>();

        for (int a = 0; a < 5; a++) {
            uiTex.alpha += 0.2f;
            yield return new WaitForSeconds(0.1f);
        }
        yield return new WaitForSeconds(0.5f);

        for (int a = 0; a < 10; a++) {
            uiTex.alpha -= 0.1f;
            yield return new WaitForSeconds(0.1f);
        }
        Destroy(maleObj);
        yield return null;
    }
}
