/*
 * Each change call advances which photoFrame entry is visible, and after 10 s with no change the
 * display resets to the first entry without a sound.
 */
using UnityEngine;

public class PhotoFrame : MonoBehaviour {

	public GameObject[] photoFrame;
	private int count;
	private float repairTime;

	public void change() {
		if(count >= 0) {
			if(UserData.instance.data.SEOn) {
				audio.Play();
			}
		}
		count += 1;
		repairTime = 0f;
		if(count>=photoFrame.Length) {
			return;
		}
		for(var i=0;i<photoFrame.Length;i++) {
			if(i == count) {
				photoFrame[i].SetActive(true);
			} else {
				photoFrame[i].SetActive(false);	
			}
		}
	}
	// Use this for initialization
	void Start () {
		count = 0;
	}
	
	// Update is called once per frame
	void Update () {
		repairTime += Time.deltaTime;
		if(repairTime>10f && count>0) {
			// With count at -1, change skips its sound and steps count back to 0, which shows
			// frame 0.
			count = -1;
			change();
		}	
	}
}
