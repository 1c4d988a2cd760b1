using UnityEngine;

public class PlaySoundOnClick : MonoBehaviour {
	private float playTime = 5f;
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// seconds is how long the clip may play before Update stops it.
	/// </summary>
	public void play(float seconds) {
		if(UserData.instance.data.SEOn) {
			audio.Play();
		}
		playTime = seconds;
	}
	
	// Update is called once per frame
	void Update () {
		playTime -= Time.deltaTime;
		// When the time runs out, Stop is called once and playTime is clamped at 0.
		if(playTime < 0f) {
			audio.Stop();
			playTime = 0f;
		}
	}
}
