/*
 * Holds the pixel size of a 2:3 play area fitted inside the screen and centred horizontally, and
 * converts game units on a 10 by 15 grid to pixel positions and sizes. Reload recomputes the
 * fields from the current screen, and the static constructor runs it once, the first time
 * GameCanvas is used.
 */
using UnityEngine;

/// <summary>
/// Contants and values about style and class of this canvas
/// </summary>
public static class GameCanvas {
    public const float MaxHeight = 15;
    public const float MaxWidth = 10;
    public const float Rate = 1.5f;

    public static float ScreenHeight, ScreenWidth, ScreenWidthWithOffset, OffsetWidth,
        ShimWidth, FinishWidth, StarWidth;

    static GameCanvas() {
        Reload();
    }

    public static void Reload() {
        var v = (float)Screen.height / Screen.width;

        // Screens at least 1.5 times taller than wide use the full width. Wider ones use the full
        // height and leave equal side margins: a 1920 by 1080 screen gives width 720 and offset
        // 600.
        if (v >= Rate) {
            ScreenWidth = Screen.width;
            ScreenHeight = ScreenWidth * Rate;
            OffsetWidth = 0;
            ScreenWidthWithOffset = ScreenWidth;
        } else {
            ScreenHeight = Screen.height;
            ScreenWidth = ScreenHeight / Rate;
            OffsetWidth = (Screen.width - ScreenWidth) / 2;
            ScreenWidthWithOffset = ScreenWidth + OffsetWidth;
        }

        ShimWidth = 1.25f;
        FinishWidth = 1.25f;
        StarWidth = 1;
    }

    public static Vector2 ToScreenPosition(float x, float y) {
        // Only positions get OffsetWidth added; the size conversions below return plain lengths.
        return new Vector2(ScreenWidth * (x / MaxWidth) + OffsetWidth, ScreenHeight * (y / MaxHeight));
    }

    public static Vector2 ToScreenPosition(Vector2 v) {
        return new Vector2(ScreenWidth * (v.x / MaxWidth) + OffsetWidth, ScreenHeight * (v.y / MaxHeight));
    }

    public static float ToScreenSizeX(float x) {
        return ScreenWidth * (x / MaxWidth);
    }

    public static float ToScreenSizeY(float y) {
        return ScreenHeight * (y / MaxHeight);
    }
}
