/*
 * Keeps the chosen volume in a field, so a volume set before any player exists still takes effect
 * when BeginVideoPlayer starts playback.
 */
using UnityEngine;
using UnityEngine.Video;

// the login screen's background video
public class VideoPlayerControl : MonoBehaviour
{
    public VideoPlayer videoPlayer;
    float m_fVolume = 1f;

    public void SetVideoPlayerSoundVolume(float volume)
    {
        m_fVolume = volume;
        if (videoPlayer != null)
        {
            // Only audio track 0 is set; other tracks keep their volume.
            videoPlayer.SetDirectAudioVolume(0, volume);
        }
    }

    public void BeginVideoPlayer()
    {
        if (videoPlayer == null)
        {
            videoPlayer = gameObject.AddComponent<VideoPlayer>();
        }
        videoPlayer.SetDirectAudioVolume(0, m_fVolume);
        videoPlayer.Play();
    }

    public void EndVideoPlayer()
    {
        if (videoPlayer != null)
        {
            videoPlayer.Stop();
        }
    }
}
