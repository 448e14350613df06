/*
 * Lowers background music to 0.1 while voice chat is active and sets it back to 1 afterwards.
 */
using UnityEngine;

class SoundSetManager : SingletonBase<SoundSetManager>
{
    public SoundSetManager()
	{
    }

    public void RecordStart()
    {
        SingletonBase<AudioSourceManager>.Instance.SetMusicVolume(0.1f);
    }

    public void RecordOver()
    {
        SingletonBase<AudioSourceManager>.Instance.SetMusicVolume(1);
    }
}
