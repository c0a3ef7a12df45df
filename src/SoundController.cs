/*
 * Plays the AudioSource array as a looping playlist, where each track schedules the next with
 * Invoke after its clip length. PlaySound starts from the last index, so the first wrap lands on
 * track 0.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {

    private static SoundController _this;

    public static SoundController Instance
    {
        get { return _this; }
    }

    public AudioSource[] Sounds;
    private int _soundIndex;

    // Use this for initialization
    void Start()
    {
        _this = this;
        PlaySound();
	}
	
    public void NextSound()
    {
        // Cancelling first stops a manual call from leaving a second timer pending. When sound is
        // off, nothing plays and the chain stops.
        CancelInvoke("NextSound");
        if (Settings.IsSound)
        {
            Sounds[_soundIndex].Stop();
            if (_soundIndex < Sounds.Length - 1)
            {
                _soundIndex++;
            }
            else
            {
                _soundIndex = 0;
            }
            Sounds[_soundIndex].Play();
            Invoke("NextSound", Sounds[_soundIndex].clip.length);
        }
    }

    public void StopSound()
    {
        CancelInvoke("NextSound");
        Sounds[_soundIndex].Stop();
    }

    private void PlaySound()
    {
        _soundIndex = Sounds.Length - 1;
        NextSound();
    }
}
