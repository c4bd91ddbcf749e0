using UnityEngine;

public static class PlayerInPlayer
{
    public static GameObject getPlayerOrSwingPlayerGameObject()
    {
        return GameplaySystem.playerManager;
    }

    public static bool checkPlayerAndSwingPlayer(GameObject area)
    {
        GameObject player = getPlayerOrSwingPlayerGameObject();
        if (player == null || area.GetComponent<Collider>() == null || player.GetComponent<Collider>() == null)
            return false;
        return area.GetComponent<Collider>().bounds.Intersects(player.GetComponent<Collider>().bounds);
    }
}
