/*
 * Pulses the material's opacity in a loop. Mode 0 fades out, mode 1 holds, and mode 2 fades back
 * in before returning to mode 0.
 */
using UnityEngine;

public class Girl : MonoBehaviour {
    int actionMode = 0;
    /// <summary>
    /// Only the alpha channel is nonzero, so the color math below changes opacity and leaves RGB
    /// unchanged. The rate is 0.01 times 5, which is 0.05 alpha per second, so a full fade takes
    /// about 20 seconds.
    /// </summary>
    Color alpha = new Color(0,0,0,0.01f);
    float waitTime = 3;

    void Start () {

    }

    void Update () {
        switch (actionMode) {
        case 0:
            if (this.renderer.material.color.a >= 0.0) {
                this.renderer.material.color -= alpha * Time.deltaTime * 5;
            } else {
                actionMode = 1;
                waitTime = 3;
            }
            break;
        case 1:
            // The wait is checked before it is decremented, so the switch to fade-in happens one
            // frame after the wait reaches zero.
            if (waitTime <= 0) {
                actionMode = 2;
            }
            waitTime -= Time.deltaTime;
            break;
        case 2:
            if (this.renderer.material.color.a <= 0.95) {
                this.renderer.material.color += alpha * Time.deltaTime * 5;
            } else {
                actionMode = 0;
            }
            break;
        }

    }
}
