using UnityEngine;
using UnityEngine.Rendering.HighDefinition;

public class Shoot : MonoBehaviour
{
    public enum FireState { a, b3, nb }

    public string weaponName;
    public FireState fireMode;
    public int magCount;
    public int magazines;
    public bool canShoot = true;
    public bool enableShooting = true;
    public bool reloading;
    public bool ads;
    public bool isSwitching;
    public float tiredNess;
    public float MoveToTargetSpeed = 10;
    public float lerpDist;

    public Animator shootAnim;
    public Renderer muzzleflash;
    public Light muzzleflashlight;
    public Transform akimboTarget;
    public DepthOfField depthOfField;

    [HideInInspector]
    public Keybind fireSwitch;
    [HideInInspector]
    public Keybind fire1Bind;
    [HideInInspector]
    public IKControl akimboIK;

    //one round out of the magazine, with the flash
    public void fire()
    {
        if (!enableShooting || magCount <= 0) return;
        magCount--;
        if (muzzleflash) muzzleflash.enabled = true;
    }

    public void disableFireEffect()
    {
        if (muzzleflash) muzzleflash.enabled = false;
        if (muzzleflashlight) muzzleflashlight.enabled = false;
    }

    public void reload()
    {
        reloading = true;
    }

    public void ResetAmmoToInventory()
    {
    }
}
