/*
 * Each frame, scales the attached GUITexture so one side is a fraction of the matching screen
 * side. The other side follows the texture's aspect ratio. The pixel inset is then offset so that
 * the chosen anchor point sits at the object's position.
 */
using UnityEngine;

public class guiTextureSizeFixer : MonoBehaviour
{
    public enum ANCHOR_X
    {
        LEFT,
        CENTER,
        RIGHT
    }
    public enum ANCHOR_Y
    {
        TOP,
        CENTER,
        BOTTOM
    }
    public enum SIZEFIX
    {
        HEIGHT,//0
        WIDTH//1
    }
    public ANCHOR_X anchorX;
    public ANCHOR_Y anchorY;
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
        if (guiTexture == null)
        {
            Debug.LogError("guiTextureSizeFixer Error : No guiTexture exists.");
        }
        float left = 0f; float top = 0f;
        float size_x, size_y, ratio, resSL;
        float ScreenSL = fixTo == SIZEFIX.HEIGHT ? Screen.height : Screen.width;
        float TextureSL = fixTo == SIZEFIX.HEIGHT ? guiTexture.texture.height : guiTexture.texture.width;
        resSL = ScreenSL * size;
        // Example: HEIGHT with size 0.2 on a 1000 pixel tall screen and a 200 by 100 texture gives
        // resSL 200 and ratio 2, so the inset is 400 by 200.
        ratio = resSL / TextureSL;
        size_y = fixTo == SIZEFIX.HEIGHT ? resSL : 0;
        size_x = fixTo == SIZEFIX.HEIGHT ? (guiTexture.texture.width * ratio) : resSL;
        size_y = fixTo == SIZEFIX.HEIGHT ? size_y : guiTexture.texture.height * ratio;

        // LEFT keeps the left edge at the position, CENTER centres the texture on it, and RIGHT
        // moves the texture left by its full width.
        switch (anchorX)
        {
            case ANCHOR_X.LEFT:
                left = 0f;
                break;
            case ANCHOR_X.CENTER:
                left = -size_x / 2;
                break;
            case ANCHOR_X.RIGHT:
                left = -size_x;
                break;
        }
        // The inset extends upward from its origin, so TOP shifts it down by the full height and
        // BOTTOM leaves the origin in place.
        switch (anchorY)
        {
            case ANCHOR_Y.TOP:
                top = -size_y;
                break;
            case ANCHOR_Y.CENTER:
                top = -size_y / 2;
                break;
            case ANCHOR_Y.BOTTOM:
                top = 0;
                break;
        }
        guiTexture.pixelInset = new Rect(left, top, size_x, size_y);
    }
}
