/*
 * checkPlayerAndSwingPlayer reports whether an area's collider bounds overlap the player's
 * collider bounds. These are axis-aligned boxes, and the result is false if the player or either
 * collider is missing.
 */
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
        Collider zone = area.GetComponent<Collider>(), body = player != null ? player.GetComponent<Collider>() : null;
        return zone != null && body != null && zone.bounds.Intersects(body.bounds);
    }
}
