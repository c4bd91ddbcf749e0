using UnityEngine;
using UnityEngine.Rendering.HighDefinition;

public class Shoot : MonoBehaviour
{
    public enum FireState { a, b3, nb }

    public string weaponName;
    public FireState fireMode;
    public int magCount;
    public int magazines;
    public int maxAmmo = 30;
    public int damage = 10;
    public float range = 200;
    public float fireRate = 0.1f;
    public float reloadTime = 1.5f;
    public float flashIntensity = 10;
    public GameObject impact;
    public ammobox[] ammoboxes; //the magazines this gun takes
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

    PlayerShootScript playerShoot;
    LightController LC;
    int burst; //rounds left in this trigger pull, -1 while a held automatic trigger keeps firing
    float fireTimer;

    void Start()
    {
        fire1Bind = KeybindManager.instance.loadNamedBind("Fire1");
        playerShoot = GetComponentInParent<PlayerShootScript>();
        LC = FindObjectOfType<LightController>();
    }

    //pulls the trigger: one round, three in burst, or rounds while the automatic trigger is held
    public void fire()
    {
        // an empty magazine or a pull still in progress ignores the trigger; enableShooting comes
        // back only from Update once the pull has ended
        if (!enableShooting || magCount <= 0) return;
        enableShooting = false;
        if (reloading) return; //a pull while reloading is spent: PlayerShootScript lets go of its trigger
        // three-round burst counts 3; automatic gets -1 only with a PlayerShootScript parent,
        // since it needs the player's held Fire1 to keep going; everything else, and automatic on
        // an enemy gun, counts 1 round per call
        burst = fireMode == FireState.b3 ? 3 : fireMode == FireState.a && playerShoot ? -1 : 1;
        // the first round goes out on the next Update instead of waiting out fireRate
        fireTimer = 0;
    }

    void Update()
    {
        // fire mode switches only for the gun in hand, or for every gun while akimbo is on
        if (fireSwitch != null && fireSwitch.pressed && (playerShoot.AttachedGun == this || playerShoot.akimboOn)) switchFireMode();
        // true only between pulls, before this frame's rounds are handled
        canShoot = burst == 0;
        fireTimer -= Time.deltaTime;
        if (fireTimer > 0) return;
        // a counted pull fires until its count runs out; the held automatic pull (-1) fires while
        // Fire1 stays held; either stops when the magazine empties
        if (burst != 0 && magCount > 0 && (burst > 0 || fire1Bind.held))
        {
            shot();
            // -1 is never counted down, so only letting go of Fire1 or running dry ends an
            // automatic pull
            if (burst > 0) burst--;
            // next round no sooner than fireRate seconds, e.g. 0.1 gives at most 10 rounds a
            // second
            fireTimer = fireRate;
        }
        else
        {
            // pull over, whether it ran out its count, the trigger was let go or the magazine ran
            // dry
            burst = 0;
            //a single shot waits for the trigger to be let go
            if (!(playerShoot && fireMode == FireState.nb && fire1Bind.held)) enableShooting = true;
        }
    }

    void shot()
    {
        // the round is spent before the ray is cast, miss or hit
        magCount--;
        muzzleflash.enabled = true;
        muzzleflashlight.enabled = true;
        muzzleflashlight.intensity = flashIntensity;
        lightDetector det = muzzleflashlight.GetComponent<lightDetector>();
        if (LC && det) LC.muzzleFlash(det, playerShoot);

        // aims from the muzzle to the player's camera look point, so rounds go where the camera
        // looks; a zero look point, or no player, means straight along the gun's forward
        Vector3 dir = playerShoot && playerShoot.cameraLookPoint != Vector3.zero ? playerShoot.cameraLookPoint - transform.position : transform.forward;
        RaycastHit hit;
        // colliders on the Ignore Raycast and Player layers are skipped for every gun, not only
        // the player's
        if (Physics.Raycast(transform.position, dir, out hit, range, ~LayerMask.GetMask("Ignore Raycast", "Player")))
        {
            HitBox hb = hit.collider.GetComponent<HitBox>();
            // a hit box takes the damage and shows no impact effect; anything else gets the pooled
            // impact turned to face out of the surface
            if (hb) hb.dodmg(damage, transform.root, false, false, hit.point);
            else if (impact) EffectPool.Instance.getEffectPoolManager(impact).next(hit.point, Quaternion.LookRotation(hit.normal));
        }
    }

    void switchFireMode()
    {
        ROFmodifier rof = GetComponentInChildren<ROFmodifier>();
        // the ROFmodifier's list limits the modes this gun cycles through; without one it cycles
        // through all three
        FireState[] modes = rof ? rof.FireModes : (FireState[])System.Enum.GetValues(typeof(FireState));
        // steps to the next mode and wraps from last to first; a mode missing from the list gives
        // index -1, so the cycle restarts at the list's first mode
        fireMode = modes[(System.Array.IndexOf(modes, fireMode) + 1) % modes.Length];
        //the HUD and the selector highlight show the held gun
        if (playerShoot.AttachedGun != this) return;
        playerShoot.selectedFiringMode = (int)fireMode;
        playerShoot.showFireMode((int)fireMode);
    }

    public void disableFireEffect()
    {
        muzzleflash.enabled = false;
        muzzleflashlight.enabled = false;
    }

    //the held gun swaps its magazine for a loaded one from the player's inventory (none left: dry), other guns refill
    public void reload()
    {
        // a second reload while one runs is ignored and does not restart the timer
        if (reloading) return;
        // only the held player gun has an inventory; enemy guns and guns not in hand get null
        Inventory3D inv = inventory;
        ammobox old = GetComponentInChildren<ammobox>(true), mag = inv ? inv.findMagazine(old, false, ammoboxes) : null;
        // the held gun with no fitting magazine in the inventory does not reload at all
        if (inv && !mag) return;
        reloading = true;
        burst = 0; //a reload ends the trigger pull: no rounds go during it
        // reloaded() ends the reload after reloadTime seconds; fire() is refused until then
        Invoke("reloaded", reloadTime);
        // a gun without an inventory just waits; its rounds are refilled in reloaded()
        if (!mag) return;
        // must run while the old magazine is still a child, so the rounds left go back into the
        // inventory with it
        ResetAmmoToInventory();
        // the old magazine leaves the gun before it is put into the inventory
        if (old) { old.transform.SetParent(null); inv.pickupItem(old.GetComponent<ItemInfo>()); }
        inv.removeItem(mag.GetComponent<ItemInfo>());
        mag.transform.SetParent(transform);
        // the new rounds count at once but cannot be fired until the reload ends
        magCount = mag.ammoAmount;
    }

    void reloaded()
    {
        // a gun with no inventory when the timer ends is filled to maxAmmo; the held gun already
        // took its rounds from the new magazine
        if (!inventory) magCount = maxAmmo;
        reloading = false;
    }

    Inventory3D inventory => playerShoot && playerShoot.AttachedGun == this ? playerShoot.GetComponentInChildren<Inventory3D>() : null;

    //the loaded magazine keeps the rounds left, for the inventory
    public void ResetAmmoToInventory()
    {
        // includes an inactive magazine; no magazine attached, nothing is written
        ammobox mag = GetComponentInChildren<ammobox>(true);
        if (mag) mag.ammoAmount = magCount;
    }
}
