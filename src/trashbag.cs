using UnityEngine;

public class trashbag : MonoBehaviour {
	private float animTime;
	// Use this for initialization
	void Start () {
	}
	/// <summary>
	/// Plays the animation and, if sound effects are on, the sound. Update stops the animation one
	/// second later.
	/// </summary>
	public void startAnim(){
		animation.Play();
		if(UserData.instance.data.SEOn) {
			audio.Play();
		}
		animTime = 1f;
	}
	// Update is called once per frame
	void Update () {
		animTime -= Time.deltaTime;
		if(animTime < 0f) {
			animation.Stop();
			animTime = 0f;
		}
	}
}
