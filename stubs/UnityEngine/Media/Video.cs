// Stand-in for Unity's UnityEngine.Video (VideoPlayer, VideoClip): keeps the values set on it; nothing is shown or
// heard. Not the game.
namespace UnityEngine.Video
{
    public class VideoClip : Object
    {
        public double length;
    }

    public class VideoPlayer : Behaviour
    {
        public VideoClip clip;
        public string url = "";
        public bool isLooping, playOnAwake = true;
        public double time;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Pause() { isPlaying = false; }
        public void Stop() { isPlaying = false; time = 0; }
    }
}
