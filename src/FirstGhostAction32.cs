using UnityEngine;

/// <summary>
/// Scare scene on the first sight of ghost 32: the same scene as ghost 18's, its camera closing in
/// on ghost 32's first position.
/// </summary>
public class FirstGhostAction32 : FirstGhostAction18 {
}
