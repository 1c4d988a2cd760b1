using UnityEngine;
using System.Collections;

/// <summary>
/// The base of the game's dialog windows (SettingWindow). It adds nothing to MonoBehaviour.
/// </summary>
public class DialogWindow : MonoBehaviour {
}
