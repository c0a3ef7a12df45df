/*
 * Keeps player progress and audio preferences in static fields, loads them from PlayerPrefs the
 * first time the class is used, and writes each value back as soon as a property setter changes
 * it. Level stars are stored as one separator-joined string. That string is parsed into
 * LevelsStars on load and rebuilt in full whenever a level's record improves. The Sound and
 * SoundFX flags share one integer bitmask built from SoundType.
 */
using System;
using UnityEngine;

public static class Settings
{
    static Settings()
    {
        // These defaults must be set before Load runs, because the MaxLevel setter only accepts
        // values above the current maximum.
        _maxLevel = 1;
        _lastOpenedLevel = 1;
        Load();
    }

    private static int _sound { get; set; }

    private static int _maxLevel, _lastOpenedLevel, _loadOnStart;

    public static bool IsFirstLoad { get; private set; }

    public static int[] LevelsStars { get; private set; }

    public static int MaxLevel
    {
        get { return _maxLevel; }
        set
        {
            // Only increases are stored, so progress never goes back down. For example, with a
            // maximum of 5, setting 3 is ignored.
            if (value > _maxLevel)
            { 
                _maxLevel = value;
                Save(_maxLevel, Consts.MaxLevel);
            }
        }
    }

    public static int LastOpenedLevel
    {
        get { return _lastOpenedLevel; }
        // Values outside 1 to GameProcess.LevelsCount are dropped silently and the old value is
        // kept.
        set { if (value <= GameProcess.LevelsCount)
            {
                if (value > 0)
                {
                    _lastOpenedLevel = value;
                    Save(_lastOpenedLevel, Consts.LastOpenedLevel);
                }
            }
        }
    }

    public static bool IsLoadOnStart
    {
        get { return _loadOnStart == 1; }
        set
        {
            _loadOnStart = Consts.ToInt(value);
            Save(_loadOnStart, Consts.LoadOnStart);
        }
    }

    public static void Save()
    {
        //save current settings
        PlayerPrefs.SetInt(Consts.MaxLevel, MaxLevel);
        PlayerPrefs.SetInt(Consts.LastOpenedLevel, LastOpenedLevel);
        PlayerPrefs.SetInt(Consts.Sound, _sound);
        PlayerPrefs.SetInt(Consts.LoadOnStart, _loadOnStart);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Загрузка настроек
    /// </summary>
    public static void Load()
    {
        //Load settings by save
        int savedMaxLevel = PlayerPrefs.GetInt(Consts.MaxLevel, -1); //if value == -1 then it's a first open
        // A missing key returns -1, which marks the first run. MaxLevel then stays at its default
        // of 1.
        if (savedMaxLevel == -1)
        {
            IsFirstLoad = true;
            MaxLevel = 1;
        }
        else
            MaxLevel = savedMaxLevel;
        LastOpenedLevel = PlayerPrefs.GetInt(Consts.LastOpenedLevel, 1);
        _sound = PlayerPrefs.GetInt(Consts.Sound, (int)(SoundType.Sound | SoundType.SoundFX));
        _loadOnStart = PlayerPrefs.GetInt(Consts.LoadOnStart, 0);
        LevelsStars = new int[GameProcess.LevelsCount];
        string starsString = PlayerPrefs.GetString(Consts.LevelsStars, string.Empty);
        if (starsString != string.Empty)
        {
            string[] starsStrings = starsString.Split(Consts.LevelsSeparator);
            // The loop stops at the last array slot, so a saved string with more entries than
            // LevelsCount is cut off rather than overrunning LevelsStars.
            for (int i = 0; i < starsStrings.Length;i++)
            {
                LevelsStars[i] = int.Parse(starsStrings[i]);
                if (i >= LevelsStars.Length - 1)
                    break;
            }
        }
    }

    public static void SetLevelStar(int level, int starsCount)
    {
        // Callers number levels from 1, while LevelsStars is indexed from 0.
        level--;
        if (LevelsStars[level] < starsCount)
        {
            LevelsStars[level] = starsCount;
            string stringStars = string.Empty;
            for (int i = 0; i < GameProcess.LevelsCount; i++)
            {
                stringStars += LevelsStars[i].ToString() + Consts.LevelsSeparator;
            }
            // The loop leaves a separator after the last number, and this line drops it. For stars
            // 3,1,0, only the separators between the numbers remain.
            stringStars = stringStars.Substring(0, stringStars.Length - 1);
            stringStars.Save(Consts.LevelsStars);
        }
    }

    /// <summary>
    /// These extension helpers write one key and flush PlayerPrefs at once, so every setter
    /// persists its change immediately.
    /// </summary>
    public static void Save(this int i, string name)
    {
        PlayerPrefs.SetInt(name, i);
        PlayerPrefs.Save();
    }

    public static void Save(this string i, string name)
    {
        PlayerPrefs.SetString(name, i);
        PlayerPrefs.Save();
    }

    public static bool IsSound
    {
        get {return ((_sound & (int)SoundType.Sound) > 0); }
        set {
            // Masking with SoundFX clears the Sound bit and leaves the effects bit as it was. For
            // example, 3 becomes 2.
            if (value)
                _sound |= (int)SoundType.Sound;
            else
                _sound &= (int)SoundType.SoundFX;
            _sound.Save(Consts.Sound);
        }
    }

    public static bool IsSoundFX
    {
        get { return ((_sound & (int)SoundType.SoundFX) > 0); }
        set {
            // This mirrors IsSound: masking with Sound clears only the effects bit, so 3 becomes
            // 1.
            if (value)
                _sound |= (int)SoundType.SoundFX;
            else
                _sound &= (int)SoundType.Sound;
            _sound.Save(Consts.Sound);
        }
    }
}

public enum SoundType
{
    Sound = 1,
    SoundFX = 2
}
