using UnityEngine;
using UnityEngine.Events;
using Xunit;

public class PlayerTests
{
    [Fact]
    public void P5_distance_trigger_fires_once_when_the_player_comes_within_range()
    {
        World.Reset();
        GameObject player = World.Player(Vector3.zero);
        GameObject spot = World.Obj("Trigger", new Vector3(0, 0, 20));
        int fired = 0;
        UnityEvent ev = new UnityEvent();
        ev.AddListener(() => fired++);
        World.Add<PlayerDistanceTrigger>(spot, t =>
        {
            t.distancetoactivate = 5;
            t.Triggers = new[] { new PlayerDistanceTrigger.Trigger { note = "door", assign = ev } };
        });
        World.Activate(player, spot);
        World.Run(10);
        Assert.Equal(0, fired);

        player.transform.position = new Vector3(0, 0, 17);
        World.Run(10);
        Assert.Equal(1, fired);
    }
}
