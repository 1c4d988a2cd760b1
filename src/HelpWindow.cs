/*
 * Activates the assigned window object when show is called.
 */
using UnityEngine;

public class HelpWindow : MonoBehaviour {

	public GameObject window;

	void Start () {
  
	}

	public void show(){
		window.SetActive(true);
	}

	void Update () {
	}
}
