using UnityEngine;

public class PolternController : MonoBehaviour {

	public string animStateName;
	public bool animStart;
	Animator anim;
	AnimatorStateInfo state;

	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator> ();
	}

	// Update is called once per frame
	void Update () {
		// Clears the "start" bool once the animator reaches animStateName, so the animation starts
		// only once for each request.
		state = anim.GetCurrentAnimatorStateInfo (0);

		if (state.IsName(animStateName) ) {
			anim.SetBool ("start", false);
		}

		// Setting animStart from outside asks for one playback. It is used up on the same frame.
		if (animStart) {
			animStart = false;
			anim.SetBool ("start", true);
		}
	}
}
