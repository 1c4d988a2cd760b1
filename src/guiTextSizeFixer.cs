/*
 * Each frame, sets the attached GUIText's font size to a fraction of the screen height or width,
 * so the text keeps its proportion when the resolution changes.
 */
using UnityEngine;

public class guiTextSizeFixer : MonoBehaviour
{
    public enum SIZEFIX
    {
        HEIGHT,//0
        WIDTH//1
    }
    public SIZEFIX fixTo;
    public float size;

    void Start()
    {
        Resize();
    }

    void Update()
    {
        Resize();
    }

    void Resize()
    {
        if (guiText == null)
        {
            Debug.LogError("guiTextSizeFixer Error : No guiText exists.");
        }
        // Example: with HEIGHT, size 0.05 on a 1080 pixel tall screen gives font size 54.
        float resSL = fixTo == SIZEFIX.HEIGHT ? Screen.height : Screen.width;
        resSL *= size;
        // Flooring drops any fractional pixel.
        guiText.fontSize = Mathf.FloorToInt(resSL);
    }
}
