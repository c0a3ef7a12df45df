using UnityEngine;

public static class Consts {
    /// <summary>
    /// Current sound state
    /// </summary>
    public const string Sound = "Sound";

    /// <summary>
    /// Last opened level to open
    /// </summary>
    public const string LastOpenedLevel = "LastOpenedLevel";

    /// <summary>
    /// Current max level number
    /// </summary>
    public const string MaxLevel = "MaxLevel";

    /// <summary>
    /// Separator that used to separate levels in storage
    /// </summary>
    public const char LevelsSeparator = ';';

    /// <summary>
    /// Current levels' stars
    /// </summary>
    public const string LevelsStars = "LevelsStars";

    /// <summary>
    /// Current enabling state of paticles
    /// </summary>
    public const string Particles = "Particles";
    public const string LoadOnStart = "LoadOnStart";

    /// <summary>
    /// Converts given degrees to radians
    /// </summary>
    public static float ToRadian(this float f) {
        // Rad2Deg is the number of degrees in one radian, so 180 becomes about 3.1416.
        return f / Mathf.Rad2Deg;
    }

    /// <summary>
    /// Converts given boolean to integer
    /// </summary>
    public static int ToInt(this bool b) {
        return b ? 1 : 0;
    }
}
