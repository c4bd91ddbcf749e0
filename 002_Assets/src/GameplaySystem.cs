/*
 * Gives static access to shared settings and to the player's transform and GameObject; both are
 * null while no PlayerController can be found.
 */
using UnityEngine;

public static class GameplaySystem
{
    public static SettingsSystem settingsSystem = new SettingsSystem();

    public static Transform playerTransform => PlayerController.instance != null ? PlayerController.instance.transform : null;

    public static GameObject playerManager => PlayerController.instance != null ? PlayerController.instance.gameObject : null;
}
