/// <summary>
/// Keeps the name of the most recently posted event in lastEvent.
/// </summary>
public class LiveMusicManager
{
    public static LiveMusicManager EVNEVO = new LiveMusicManager();

    public string lastEvent;

    public void PostEvent(string eventName)
    {
        lastEvent = eventName;
    }
}
