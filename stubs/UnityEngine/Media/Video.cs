// Stand-in for Unity's UnityEngine.Video (VideoPlayer): keeps the values set on it; nothing is shown or
// heard. Not the game.
namespace UnityEngine.Video
{
    public class VideoPlayer : Behaviour { }
}
