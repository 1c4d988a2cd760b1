/*
 * Static helpers that find a child of parent by name through Transform.Find, and then return it or
 * set it active.
 */
using UnityEngine;

public class GameObjectUtil : MonoBehaviour {

	public static void setActive(GameObject parent, string objName, bool active) {
		getGameObject (parent, objName).SetActive (active);
	}
	
	public static GameObject getGameObject(GameObject parent, string objName) {
		return parent.transform.Find (objName).gameObject;
	}
}
