/*
 * Plays a cut-scene with a flickering light, quick camera turns, and a flurry of words. Start
 * hides the main camera, UI root and item camera and runs movieMain. After the flicker and the
 * turns, movieMain shows Ghost29 and slides it along x. At the same time it spawns 25 random word
 * prefabs under Word_Camera, each faded by its own dispJUON coroutine. The player then takes the
 * camera's pose, the hidden objects return, Main.roomActionFlg is set, and this object is
 * destroyed. Sound effects need SEOn.
 */
using UnityEngine;
using System.Collections;

public class FirstGhostAction29 : MonoBehaviour {
    public GameObject movieCamera;
    private GameObject characterObj;
    private GameObject mainCamera;
    private GameObject uiRoot;
    private GameObject itemCamera;
    public GameObject Ghost29;
    public GameObject SeShock;
    public GameObject SeSamurai;
    public GameObject SeSakura;
    private CharacterController con;

    // Use this for initialization
    void Start() {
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
        Ghost29.SetActive(false);
        // FirstGhostLight must be active and have a Light. Its intensity steps through 0, 2.04, 0,
        // 2.04, 0, 1.04 and 0 over 1.3 s, then it stays dark for 1.5 s.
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
        if (UserData.instance.data.SEOn) { SeSamurai.audio.Play(); }
        yield return new WaitForSeconds(0.5f);

        // Three 0.5 s turns to y -45, -125 and -90, each given exactly its own time, make a quick
        // look around.
        iTween.RotateTo(movieCamera, iTween.Hash("y", -45, "time", 0.5f));
        yield return new WaitForSeconds(0.5f);
        iTween.RotateTo(movieCamera, iTween.Hash("y", -125, "time", 0.5f));
        yield return new WaitForSeconds(0.5f);
        iTween.RotateTo(movieCamera, iTween.Hash("y", -90, "time", 0.5f));
        yield return new WaitForSeconds(0.5f);
        yield return new WaitForSeconds(1.5f);

        Ghost29.SetActive(true);
        // The ghost's 6.5 s slide runs alongside the word loop, and neither waits for the other.
        iTween.MoveTo(Ghost29, iTween.Hash("x", 8.55f, "time", 6.5f, "easetype", iTween.EaseType.linear));
        // Random.Range(0, 2) on ints gives 0 or 1, so each word is one of two prefabs with even
        // odds. The gaps of 0 to 0.5 s average 0.25 s, about 6.25 s over 25 words.
        for (int i = 0; i < 25; i++) {
            string juonTexName = Random.Range(0, 2) == 0 ? "tex_ju" : "tex_on";
            Debug.Log("JUON:" + juonTexName);
            // The prefab must exist at this path under a Resources folder, or the Instantiate call
            // fails.
            GameObject juonPrefab = (GameObject)Resources.Load("Ghost/surpriseTex/" + juonTexName);
            GameObject juonObj = (GameObject)Instantiate(juonPrefab);
            juonObj.transform.parent = GameObject.Find("Word_Camera").transform;
            // Each word gets a random local point in Word_Camera's space, x from -500 to 500, y
            // from -250 to 250 and z 0, at unit scale.
            juonObj.transform.localPosition = new Vector3(Random.Range(-500.0f, 500.0f), Random.Range(-250.0f, 250.0f), 0);
            juonObj.transform.localScale = new Vector3(1, 1, 1);
            StartCoroutine(dispJUON(juonObj));
            yield return new WaitForSeconds(Random.Range(0.0f, 0.5f));
        }
        // The last word's fade takes 2 seconds; it ends before the scene object, and with it the
        // fade coroutines, goes.
        yield return new WaitForSeconds(2f);

        con.transform.position = movieCamera.transform.position;
        con.transform.rotation = movieCamera.transform.rotation;
        // SeSamurai is stopped even when SEOn kept it from starting.
        SeSamurai.audio.Stop();
        mainCamera.SetActive(true);
        uiRoot.SetActive(true);
        itemCamera.SetActive(true);
        Main.roomActionFlg = true;
        Destroy(gameObject);
        yield return null;
    }

    // Update is called once per frame
    void Update() {
}

/// <summary>
/// Fades one word in five +0.2 alpha steps 0.1 s apart, holds 0.5 s, then fades out in ten -0.1
/// steps over 1 s; from alpha 0 it peaks at 1 and ends at 0. It runs on this component, so it stops
/// if this object is destroyed first.
/// </summary>
IEnumerator dispJUON(GameObject juonObj) {
    UITexture uiTex = juonObj.GetComponent<UITexture>();

    for (int a = 0; a < 5; a++) {
        uiTex.alpha += 0.2f;
        yield return new WaitForSeconds(0.1f);
    }
    yield return new WaitForSeconds(0.5f);

    for (int a = 0; a < 10; a++) {
        uiTex.alpha -= 0.1f;
        yield return new WaitForSeconds(0.1f);
    }
    Destroy(juonObj);
    yield return null;
    }
}
