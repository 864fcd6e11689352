/*
 * Tracks background music and plays sound effects by Tab_Sounds id, logging each action.
 * CurBGMusicId holds the current track, or -1 when none; StopBGM logs it and then resets it. The
 * SOUNDID overload casts to int and calls the int overload. That overload looks up the table row
 * and logs its path.
 */
using Shark;

// background music and sound effects by Tab_Sounds id
public class SoundManager
{
    public bool EnableBGM = true;
    public int CurBGMusicId = -1;

    public void PlayBGMusic(int soundId, float fadeOutTime, float fadeInTime)
    {
        CurBGMusicId = soundId;
        LogModule.DebugLog("BGM {0} (fade out {1}, fade in {2})", soundId, fadeOutTime, fadeInTime);
    }

    public void UnLoadBGMCache()
    {
        LogModule.DebugLog("BGM cache unloaded");
    }

    public void StopAllSoundEffect()
    {
        LogModule.DebugLog("sound effects stopped");
    }

    public void StopBGM(float fadeOutTime)
    {
        LogModule.DebugLog("BGM {0} stopped (fade out {1})", CurBGMusicId, fadeOutTime);
        CurBGMusicId = -1;
    }

    public void PlaySoundEffect(SOUNDID soundId, float volume = 1f)
    {
        PlaySoundEffect((int)soundId, volume);
    }

    public void PlaySoundEffect(int soundId, float volume = 1f)
    {
        Tab_Sounds sound = DataInstance<Tab_Sounds>.Instance.GetDataById(soundId);
        // An id with no table row logs a warning and plays nothing.
        if (sound == null)
        {
            LogModule.WarningLog("no sound " + soundId);
            return;
        }
        LogModule.DebugLog("sound {0} {1} volume {2}", soundId, sound.FullPathName, volume);
    }
}
