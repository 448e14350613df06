/*
 * Plays looping music through one AudioSource that is created on first use. PlayMusic loads a clip
 * from Resources by numeric id.
 */
using UnityEngine;

public class AudioSourceManager : SingletonBase<AudioSourceManager>
{
    private AudioSource _music;

    private AudioSource Music
    {
        get
        {
            // Unity's overloaded == also treats a destroyed component as null, so a new source is
            // created if the old one was destroyed.
            if (_music == null)
            {
                _music = new GameObject("AudioSourceManager").AddComponent<AudioSource>();
                _music.loop = true;
            }
            return _music;
        }
    }

    public void PlayMusic(int id)
    {
        // Id 3 loads "Sound/3". A missing clip loads as null and nothing is heard.
        Music.clip = Resources.Load<AudioClip>("Sound/" + id);
        Music.Play();
    }

    public void SetMusicVolume(float volume)
    {
        Music.volume = volume;
    }
}
