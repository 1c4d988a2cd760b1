using UnityEngine;
using System.Collections;

/// <summary>
/// The blood hand print on the wall (phenomenon 1). Main makes it and calls startHand; the print
/// takes its object away itself.
/// </summary>
public class AppearBloodHand : MonoBehaviour {

	/// <summary>
	/// The print stays 10 seconds, as long as the other wall phenomena, with its sound when SE is on.
	/// </summary>
	public void startHand() {
		if (UserData.instance.data.SEOn) {
			gameObject.audio.Play();
		}
		Destroy(gameObject, 10f);
	}
}
