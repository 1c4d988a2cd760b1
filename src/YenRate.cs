using UnityEngine;

public class YenRate {

  /// <summary>
  /// Yen price shown in PurchaseWindow. The downloaded JSON key must match this name.
  /// </summary>
  public int zenrotro_exorcismr_twicefire;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
