/*
 * Spins its object about the up axis at 30 degrees per second, and raises onTrigger with its own
 * GameObject when a collider named Player enters its trigger.
 */
using UnityEngine;

public class Mayoke : MonoBehaviour {

  public delegate void OnTriggerDelegate(GameObject sender);
  public event OnTriggerDelegate onTrigger;

  public int goodsId;
	
 
  // Use this for initialization
  void Start () {
  }
	
 
  public static string[] goodsNames = {"candle-1", "mayoke_morisio", "incense", "mayoke_kyohon", "mayoke_oharai", "mirror"};
  
  void Update () {
    transform.Rotate (Vector3.up * Time.deltaTime * 30);
  }


  void OnTriggerEnter(Collider collider) {
    if(collider.name == "Player") {
      if (onTrigger != null) {
	onTrigger(gameObject);
      }
    }
  }
}
