/*
 * Static helpers: reading the first touch point, reloading the active scene by name, instantiating
 * a prefab under a parent at a chosen sibling slot, and playing one of three GameProcess sound
 * effects when Settings.IsSoundFX is on.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public static class GameUtils
{
    public static Vector2 TouchPosition { get { return Input.GetTouch(0).position; } }

    public static void ReloadLevel(){
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public static GameObject CreateObject(GameObject prefab, GameObject parent, int index = 0)
    {
        GameObject result = Object.Instantiate(prefab);
        result.transform.SetParent(parent.transform);
        // A negative index leaves the new object where SetParent put it. The default of 0 moves it
        // to the first sibling slot.
        if (index > -1)
            result.transform.SetSiblingIndex(index);

        return result;
    }

    public static void PlayCollision()
    {
        if (Settings.IsSoundFX)
            GameProcess.Instance.CollisionAudio.Play();
    }

    public static void PlayDestroy()
    {
        if (Settings.IsSoundFX)
            GameProcess.Instance.DestroyAudio.Play();
    }

    public static void PlayPick()
    {
        if (Settings.IsSoundFX)
            GameProcess.Instance.PickAudio.Play();
    }
}
