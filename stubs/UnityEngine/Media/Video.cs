// Stand-in for Unity's UnityEngine.Video (VideoPlayer): a bare component; nothing is shown or heard. Not the game.
namespace UnityEngine.Video
{
    /// <summary>
    /// The body is empty: none of Unity's playback members or events exist here.
    /// </summary>
    public class VideoPlayer : Behaviour { }
}
