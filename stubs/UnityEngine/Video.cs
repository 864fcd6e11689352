// Stand-in for UnityEngine.Video: a VideoPlayer that only keeps whether it plays and its volume.
namespace UnityEngine.Video
{
    public class VideoPlayer : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void SetDirectAudioVolume(ushort trackIndex, float volume)
        {
            directAudioVolume = volume;
        }

        public float directAudioVolume { get; private set; } = 1f;
    }
}
