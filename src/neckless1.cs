/*
 * Moves the object forward at 0.2 units per second for 7 seconds, about 1.4 units in total, then
 * turns it about 90 degrees on Y over 1 second, and repeats. The path traces a square loop.
 */
using UnityEngine;

public class neckless1 : MonoBehaviour {
    int action = 0;
    float currentSec = 0;
    float speed = 0.1f;
    float movingSec = 7f;

	void Start () {

	}

	void Update () {
        // The timer advances every frame and is reset to zero on each switch between moving and
        // turning.
        currentSec += Time.deltaTime;
        switch (action) {
        case 0:
            if (currentSec < movingSec) {
                this.transform.Translate(Vector3.forward*Time.deltaTime*0.2f);
            } else {
              action = 1;
                currentSec = 0;
            }
            break;
        case 1:
            if(currentSec < 1) {
                this.transform.Rotate(new Vector3(0,90,0)*Time.deltaTime);
            } else {
                action = 0;
                currentSec = 0;
            }
            break;
        }
	}
}
