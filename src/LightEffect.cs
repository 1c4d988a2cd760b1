/*
 * Controls the light on its own object: one timed flicker that other scripts start, plus three
 * fixed settings they can call.
 */
using UnityEngine;
using System.Collections;

public class LightEffect : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void startPowerDown(){
		StartCoroutine(powerDown());
	}
	
	/// <summary>
	/// Flickers for 1.3 s, stays dark for 6 s, then returns to intensity 1.04 without changing
	/// range.
	/// </summary>
	private IEnumerator powerDown(){
		this.gameObject.light.intensity = 0.0f;
		yield return new WaitForSeconds(0.2f);
		this.gameObject.light.intensity = 2.04f;
		yield return new WaitForSeconds(0.4f);
		this.gameObject.light.intensity = 0.0f;
		yield return new WaitForSeconds(0.2f);
		this.gameObject.light.intensity = 2.04f;
		yield return new WaitForSeconds(0.1f);
		this.gameObject.light.intensity = 0.0f;
		yield return new WaitForSeconds(0.2f);
		this.gameObject.light.intensity = 1.04f;
		yield return new WaitForSeconds(0.2f);
		this.gameObject.light.intensity = 0.0f;
		yield return new WaitForSeconds(6f);
		this.gameObject.light.intensity = 1.04f;
	}
	
	/// <summary>
	/// Only intensity changes, so the range set by powerSave or powerOn stays in place.
	/// </summary>
	public void powerOff(){
		this.gameObject.light.intensity = 0.0f;
	}
	/// <summary>
	/// Gives a higher intensity than powerOn, 1.5 against 1.04, but a shorter range, 16.5 against
	/// 20.
	/// </summary>
	public void powerSave(){
		this.gameObject.light.intensity = 1.5f;
		this.gameObject.light.range = 16.5f;
	}
	public void powerOn(){
		this.gameObject.light.intensity = 1.04f;
		this.gameObject.light.range = 20f;
	}
}
