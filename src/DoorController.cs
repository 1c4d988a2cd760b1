/*
 * Swings a door about 90 degrees open and back, loopNum times, in a coroutine started by
 * openAndClose. doorState blocks a second start while a cycle runs, and the collider stays off
 * while the door moves.
 */
using UnityEngine;
using System.Collections;

public class DoorController : MonoBehaviour {

	public float openSpeed;
	public bool doorState;
	public float closeTime = 7f;
	public int leftVal;
	public int pivotPoint;
	public int doortype;
	public float startDeley;
	public float loopNum = 1f;
	public float degree;

	void Start () {
		degree = 0f;
	}
	
	public void openAndClose() {
		if(!doorState) {
			doorState = true;
			StartCoroutine(doorProcess());
		}
	}
	/// <summary>
	/// After startDeley seconds, each pass opens, waits closeTime seconds, closes and plays the
	/// matching open or close clip.
	/// </summary>
	private IEnumerator doorProcess() {
		yield return new WaitForSeconds(startDeley);

		for(var i=0;i<loopNum;i++) {
			doorState = true;
			collider.enabled = false;
			if(doortype==0) {
				audio.clip = Main.sm.clip["room_door_O"];
				audio.Play();
			} else {
				audio.clip = Main.sm.clip["refrigerater1_O"];
				audio.Play();
			}
			while(degree<90) {
				// degree tracks progress in openSpeed units, while leftVal scales the actual turn;
				// with openSpeed 90 at 0.02 s per frame, degree gains 1.8 per frame, about 50
				// frames to open.
				degree += openSpeed * Time.deltaTime;
				if(pivotPoint == 0) {
					this.transform.Rotate(0, leftVal * openSpeed * Time.deltaTime, 0);
				} else {
					this.transform.Rotate(0, 0, leftVal * openSpeed * Time.deltaTime);
				}
				yield return null;
			}
			yield return new WaitForSeconds(closeTime);
			// Negating leftVal makes the close loop turn back the way it opened; it is negated
			// again once the door is shut.
			leftVal = leftVal * -1;
			while(degree>0) {
				degree -= openSpeed * Time.deltaTime;
				if(pivotPoint == 0) {
					this.transform.Rotate(0, leftVal * openSpeed * Time.deltaTime, 0);
				} else {
					this.transform.Rotate(0, 0, leftVal * openSpeed * Time.deltaTime);
				}
				yield return null;
			}
			leftVal = leftVal * -1;
			doorState = false;
			collider.enabled = true;
			if(doortype==0) {
				audio.clip = Main.sm.clip["room_door_C"];
				audio.Play();
			} else {
				audio.clip = Main.sm.clip["refrigerater1_C"];
				audio.Play();
			}
		}
	}

	// Update is called once per frame
	void Update () {
	
	}

}
