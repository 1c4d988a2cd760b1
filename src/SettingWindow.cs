/*
 * Drives a settings dialog. show() fetches the shared UserData instance if it has none yet,
 * decides whether the review prompt is visible, mirrors the BGM, SE and vibration flags onto
 * paired on/off label objects, and opens the window. Each toggle handler flips one flag through
 * UserData, saves, and calls show() again to redraw the labels. mainScript is set in Start, so the
 * two sound handlers depend on Start having run.
 */
using UnityEngine;

public class SettingWindow : DialogWindow {

	private UserData userData;
	public GameObject window;
	public GameObject bgmOnLabel;
	public GameObject bgmOffLabel;
	public GameObject seOnLabel;
	public GameObject seOffLabel;
	public GameObject VibeOnLabel;
	public GameObject VibeOffLabel;
	public GameObject reviewInfo;
	public GameObject controller;
	Main mainScript;
	public bool ofdaInfoFlg;

	void Start () {
		mainScript = controller.GetComponent<Main>();
	}

	void onEnabled() {
		show();
	}

	// Update is called once per frame
	void Update () {
	}

	public void show() {
        if (userData==null) {
            userData = UserData.instance;
        }
		// The review prompt appears only when AppInfo.dispad is 1 and appReviewOfuda is still
		// false; for example, dispad 1 with appReviewOfuda true leaves ofdaInfoFlg false and hides
		// reviewInfo.
		if (Main.AppInfo.dispad==1) {
			ofdaInfoFlg = true;
		} else {
			ofdaInfoFlg = false;
		}
		if (userData.data.appReviewOfuda) {
			ofdaInfoFlg = false;
		}
		if (ofdaInfoFlg) {
			reviewInfo.SetActive(true);
		} else {
			reviewInfo.SetActive(false);
		}
		// Each on/off pair gets opposite states, so exactly one label per setting is active.
		bgmOnLabel.SetActive(userData.data.BGMOn);
		bgmOffLabel.SetActive(!userData.data.BGMOn);
		seOnLabel.SetActive (userData.data.SEOn);
		seOffLabel.SetActive (!userData.data.SEOn);
		VibeOnLabel.SetActive (userData.data.VIBEOn);
		VibeOffLabel.SetActive (!userData.data.VIBEOn);
		window.SetActive (true);
	}

	public void close() {
		window.SetActive(false);
	}

	public void onBGMClick() {
		Debug.Log ("/////////////BGM CLICK/////////////");
		UserData.SwitchBGMOnOff();
		UserData.Save();
		show ();
		// The BGM and SE toggles re-apply the mutes; the vibration toggle just saves and redraws.
		mainScript.SoundInitialize();
	}
	public void onSEClick() {
		Debug.Log ("/////////////SE/////////////");
		UserData.SwitchSEOnOff ();
		UserData.Save();
		show ();
		mainScript.SoundInitialize();
	}
	public void onVIBEClick() {
		Debug.Log ("/////////////SE/////////////");
		UserData.SwitchVIBEOnOff ();
		UserData.Save();
		show ();
	}
	public void onReviewClick() {
        if (userData==null) {
            userData = UserData.instance;
        }
		Application.OpenURL(AppStringHelper.ReviewURL);
		userData.data.appReview = true;
		UserData.Save();
	}
	public void onTutoStartClick() {
        if (userData==null) {
            userData = UserData.instance;
        }
		window.SetActive(false);
		userData.data.tutoProgress = 1;
		UIMain.tutoFlg = true;
		UserData.Save ();
	}

	public void onEndingStartClick() {
        if (userData==null) {
            userData = UserData.instance;
        }
		window.SetActive(false);
		userData.data.tutoProgress = 501;
		UIMain.tutoFlg = true;
		UserData.Save ();
	}

}
