using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class PlayerShootScript : MonoBehaviour
{
    public float camMod = 0; //arbitrary modifier for the raycast pcp
    [HideInInspector]
    public float actualCamMod = 0; //backend for modifying the shooting at fps speed
    public Shoot AttachedGun;
    public Shoot AkimboGun;

    public Transform currentlyHeld;
    public LayerMask ignoreLayers; //unused, but it might come in handy to have
    private Camera attachedCam;

    public bool ads;

    private RectTransform Crosshair;
    private shotEffectBatch effectBatch;
    public CrosshairFade fade;
    private Image Reload;
    public bool reloading;
    private Vector3 cameraAngleModifier;
    public IKControl attachedIK;

    public bool canShoot;
    public List<GameObject> shootBlockers;
    public Text weaponAmmo;
    public Text nadeLoaded;
    Inventory3D inv;
    private int magCount;
    GameObject hacking;
    CameraPivot cameraScript;

    public Keybind fire1Bind;
    public Keybind reloadBind;
    public Keybind rmbBind;
    public Keybind fireSwitch;
    public float ThrowStrength;

    public float swingStrength;
    private float saveSwing;
    public float swingTimer;
    public bool stab;
    public float swingMultiplier;
    public bool isSwinging;
    private bool meleeAttack;
    private bool dryFired;
    private bool dryFiredAkimbo;
    Ray checkObstructionRay;
    Inventory3D inventory;

    WeaponPickup pickupScript => currentlyHeld.GetComponentInChildren<WeaponPickup>();

    public HotSlots hotSlots;

    //firemode related
    public Image FireModeImage;
    public Sprite[] FireModeImages;
    [HideInInspector]
    public int selectedMode = 0;

    public int CurrentfireModeSelection = 0;
    public int fireModeSelection = 0;
    public AudioClip switchSound;
    public AudioClip dryFire;
    GameObject firemodeContainer;
    Coroutine enableShootingRoutine;

    AugSelect augs;

    public bool strengthAug;

    float selectorOpacity;

    public Vector2 lerpedWeaponSwayPoint;
    private Vector2 weaponSwayPoint;
    private Vector2 weaponSwayTarget;
    public Vector2 swayAngle;
    private Vector2 vel;
    public BurstModeSelect modeSelector;
    private List<BurstModeSelect> modeSelectorIcons = new List<BurstModeSelect>();
    private float axisDifference;

    [HideInInspector]
    public int selectedFiringMode;
    [HideInInspector]
    public int savedSelectedFiringMode;
    bool SwitchedMode;

    public bool akimboOn;
    Transform player => gameObject.GetComponent<PlayerMovement>().transform;

    public Vector3 cameraLookPoint;
    public float CrosshairModifier;
    public float CrosshairPosition;
    public Vector3 ScreenPosition;

    // Use this for initialization
    void Start()
    {
        attachedCam = Camera.main;
        fade = GameObject.FindWithTag("Crosshair").GetComponent<CrosshairFade>();
        Crosshair = GameObject.FindWithTag("realcrosshair").GetComponent<RectTransform>();//change tags to use to scale the crosshair
        Reload = GameObject.FindWithTag("Reload").GetComponent<Image>();
        weaponAmmo = GameObject.FindWithTag("Ammo").GetComponent<Text>();
        nadeLoaded = GameObject.FindWithTag("Nades").GetComponent<Text>();
        hacking = GameObject.FindWithTag("Hacking");
        hacking.SetActive(false);
        effectBatch = GameObject.Find("persistentEffectParent").GetComponent<shotEffectBatch>();
        cameraScript = GameObject.Find("CameraPivot").GetComponent<CameraPivot>();
        firemodeContainer = GameObject.Find("currentFiremode");
       
        
        Reload.enabled = false;
        weaponAmmo.enabled = false;
        nadeLoaded.enabled = false;

        //bind loading
        fire1Bind = KeybindManager.instance.loadNamedBind("Fire1");
        reloadBind = KeybindManager.instance.loadNamedBind("Reload");
        rmbBind = KeybindManager.instance.loadNamedBind("Fire2");
        fireSwitch = KeybindManager.instance.loadNamedBind("Fire Switch");

        AttachedGun.fireSwitch = fireSwitch;
        if (AkimboGun) AkimboGun.fireSwitch = fireSwitch;
        if (modeSelector) modeSelectorIcons.Add(modeSelector);
    }

    public void cantShoot(GameObject blocker)
    {
        if (blocker)
        {
            if (!shootBlockers.Contains(blocker))
            {
                shootBlockers.Add(blocker);
            }
        }
        else { Debug.LogError("cant shoot has been called with a null object, please rectify"); }

        canShoot = shootBlockers.Count == 0;
        Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
    }
    public void allowShoot(GameObject blocker)
    {
        if (blocker)
        {
            if (shootBlockers.Contains(blocker))
            {
                shootBlockers.Remove(blocker);
            }
        }
        else { Debug.LogError("cant shoot has been called with a null object, please rectify"); }
        canShoot = shootBlockers.Count == 0;
    }

    //resetAllowShoot gets called when we leave a Gun state
    public void resetAllowShoot(bool selectiveReset = false)
    {
        //The point of a selective reset is to avoid clearing the shootBlockers list when wanting to remove modal blockers like in a conversation or in the PC
        if (selectiveReset)
        {
            List<GameObject> blockers = new List<GameObject>();
            foreach(GameObject gO in shootBlockers)
            {
                if (gO.GetComponent<Shoot>())
                {
                    blockers.Add(gO);
                }
            }

            foreach(GameObject gO in blockers)
            {
                shootBlockers.Remove(gO);
            }
        }
        else
        {
            shootBlockers = new List<GameObject>();
            foreach (GameObject weap in GameObject.FindGameObjectsWithTag("weaponnames")) weap.SetActive(false);
            AttachedGun.disableFireEffect();
        }
        canShoot = shootBlockers.Count == 0;
    }

    public void showFireMode(int firemode)
    {
        ResetColor resetColor = firemodeContainer.GetComponentInChildren<ResetColor>();
        FireModeImage.sprite = FireModeImages[firemode];

        resetColor.reset = true;
        resetColor.ResetColors();
        if (enableShootingRoutine != null) StopCoroutine(enableShootingRoutine);
        enableShootingRoutine = StartCoroutine(enableShooting());
        AttachedGun.enableShooting = false;
        Reload.enabled = false;
    }

    void FixedUpdate()
    {
        weaponSwayTarget = new Vector2(-Input.mousePosition.y * attachedCam.fieldOfView / Screen.height, Input.mousePosition.x * attachedCam.fieldOfView / Screen.width);
        weaponSwayPoint = Vector2.SmoothDamp(weaponSwayPoint, weaponSwayTarget, ref vel, 3 * Time.fixedDeltaTime);

        //for CPR
        lerpedWeaponSwayPoint = Vector2.Lerp(lerpedWeaponSwayPoint, weaponSwayPoint, 0.25f);

        swayAngle = new Vector2(lerpedWeaponSwayPoint.x, lerpedWeaponSwayPoint.y);

        //this little bumper allows us to still check gun normal functions even if the gun state isn't the thing holding the RMB
        if (shootBlockers.Contains(AttachedGun.gameObject))
        {
            ads = rmbBind.held;
        }
        else
        {
            ads = false;
        }

        if (inv = player.GetComponentInChildren<Inventory3D>())
        {
            inventory = player.GetComponentInChildren<Inventory3D>();
            if (inventory.NumHeld("STRENGTH") != 0)
            {
                player.GetComponentInChildren<PlayerMovement>().attachedCC.radius = 0.8f;
                player.GetComponentInChildren<PlayerMovement>().attachedCC.height = 4.8f;
            }
            else
            {
                player.GetComponentInChildren<PlayerMovement>().attachedCC.radius = 0.85f;
                player.GetComponentInChildren<PlayerMovement>().attachedCC.height = 4.8f;
            }
        }
    }

    IEnumerator enableShooting()
    {
        yield return new WaitForSeconds(0.15f);
        AttachedGun.enableShooting = true;
    }

    // Update is called once per frame
    void Update()
    {
        actualCamMod = Mathf.Lerp(actualCamMod, camMod, 0.04f);

        //for the Menu UI
        CrosshairPosition = Mathf.Lerp(CrosshairPosition, CrosshairModifier, 0.14f);

        currentlyHeld = AttachedGun.transform;
        reloading = AttachedGun.reloading;
        AkimboGun.enableShooting = AttachedGun.enableShooting;

        if (dryFired && fire1Bind.released)
        {
            GetComponent<AudioSource>().PlayOneShot(dryFire);
            dryFired = false;
        }
        if (dryFiredAkimbo && AkimboGun.fire1Bind.released)
        {
            GetComponent<AudioSource>().PlayOneShot(dryFire);
            dryFiredAkimbo = false;
        }

#if UNITY_EDITOR

        if (!Input.GetKey(KeyCode.Alpha0) && Input.GetKey(KeyCode.Alpha9))
        {
            Time.timeScale = 1.25f;
        }

#endif

        //getting the lookpoint of the camera, true axis, border to border.
        //early start
        if (cameraScript == null)
        {
            cameraScript = GameObject.Find("CameraPivot").GetComponent<CameraPivot>();

            return;
        }
        cameraLookPoint = cameraScript.lookPoint;

        RaycastHit cameraHit;
        if (cameraScript.CursorLocked && Physics.Raycast(cameraScript.lHit.point, cameraScript.lHit.point - cameraScript.transform.position, out cameraHit, Mathf.Infinity, 1 << 10))
        {
            cameraLookPoint = cameraHit.point;
        }
        else
        {
            var cameraRay = attachedCam.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(cameraRay, out cameraHit, Mathf.Infinity, 1 << 10))
            {
                cameraLookPoint = cameraHit.point;
                if (cameraLookPoint != null && !cameraScript.CursorLocked)
                {
                    cameraScript.lookPoint = cameraLookPoint;
                }
            }
        }

        Vector2 pixelPosition = cameraLookPoint == null ? new Vector2() : (Vector2)attachedCam.WorldToScreenPoint(cameraLookPoint);
        Crosshair.transform.position = Vector3.LerpUnclamped(Crosshair.transform.position, pixelPosition, Time.deltaTime * 4);

        if (cameraScript.CursorLocked && (Vector3.Distance(pixelPosition, new Vector3(Screen.width / 2, Screen.height / 2)) > 2f || Input.GetKey(rmbBind.Key)))
        {
            ScreenPosition = Vector3.LerpUnclamped(ScreenPosition, new Vector3(Screen.width / 2, Screen.height / 2), Time.deltaTime * 4);
        }
        else
        if (pixelPosition != null)
        {
            ScreenPosition = Vector3.LerpUnclamped(ScreenPosition, Crosshair.transform.position, Time.deltaTime * 4);
        }

        //for akimbo grab
        if (akimboOn)
        {
            AkimboGun.transform.position = Vector3.Slerp(AkimboGun.transform.position, AttachedGun.akimboTarget.position, AkimboGun.MoveToTargetSpeed * Time.deltaTime);
            AkimboGun.transform.rotation = Quaternion.Slerp(AkimboGun.transform.rotation, AttachedGun.akimboTarget.rotation, AkimboGun.MoveToTargetSpeed * Time.deltaTime);
        }

        if (AttachedGun == null) return;

        setSelectorOpacity();
        AttachedGun.ResetAmmoToInventory();

        if (!AttachedGun.ads)
        {
            var deltaModifier = Input.GetAxis("Mouse Y") > 0 ? Time.deltaTime : 0;
            if (gameObject.GetComponent<PlayerMovement>().canMove)
            {
                cameraAngleModifier = Vector3.Lerp(cameraAngleModifier, new Vector3(+deltaModifier / 4, 0, 0), 0.06f);
            }
            else
            {
                cameraAngleModifier = Vector3.zero;
            }
        }

        //the swing ends after swingTimer
        if (isSwinging)
        {
            swingTimer -= Time.deltaTime;
            if (swingTimer <= 0)
            {
                isSwinging = false;
                swingStrength = saveSwing;
            }
        }
        if (canShoot)
        {
            fire();
        }


        if (AttachedGun.magazines > 0 && !AttachedGun.reloading)
        {
           
            stab = false;

            //melee attack on the middle mouse button
            // if the key is pressed, stab will be true and the damage will be applied to hit objects
            if (AttachedGun.weaponName == "Melee" && Input.GetMouseButtonDown(2) && AttachedGun.magazines > 0 && AttachedGun.tiredNess <= 0)
            {
                isSwinging = true;
                stab = true;
                meleeAttack = false;
                swingTimer = 1f;
                saveSwing = swingStrength;
                swingStrength *= swingMultiplier;
                AttachedGun.isSwitching = false; // disables a possible fire switch 3 shot burst on knives
                switch (selectedMode)
                {
                    case 0:
                        selectedMode = 2;
                        break;
                    case 2:
                        selectedMode = 3;
                        break;

                }
            }

            if ((AttachedGun.weaponName == "Melee" && selectedMode == 3))
            {
                AttachedGun.fireMode = Shoot.FireState.nb;
            }
            if ((AttachedGun.weaponName == "Melee" && selectedMode == 2))
            {
                AttachedGun.fireMode = Shoot.FireState.b3;
            }

            // reload if you actually have magazines, and is not reloading

            if (Input.GetKeyDown(reloadBind.Key) && AttachedGun.magazines > 0 && !AttachedGun.reloading)
            {
                if (akimboOn)
                {
                    if (AttachedGun.magCount > 9 && AkimboGun.magCount > 9)
                    {
                        hotSlots.UpdateBulletCounter(AttachedGun, 10);
                        RMBScript.instance.akimboCounter(18, 0);
                        AttachedGun.magCount = 0;
                        AkimboGun.magCount = 0;
                    }
                    else
                    {
                        Debug.Log("NEED 10 BULLETS IN EACH CLIP");
                    }

                }
                else
                {
                    AttachedGun.reload();
                    AkimboGun.reload();
                }

                reloading = true;
            }
        }
    }

    void setSelectorOpacity()
    {
        float stepMinus;
        float stepPlus;

        stepMinus = Mathf.Lerp(selectorOpacity, 0, 0.03f);
        stepPlus = Mathf.Lerp(selectorOpacity, 128, 0.03f);

        if (swayAngle.y > 64)
        {
            selectorOpacity = stepPlus;
        }
        else if (swayAngle.y < -64)
        {
            selectorOpacity = stepPlus;
        }
        else if (swayAngle.y <= 64 && swayAngle.y >= -64)
        {
            selectorOpacity = stepMinus;
        }

        foreach (BurstModeSelect mode in modeSelectorIcons)
        {
            mode.SelectorOpacity = selectorOpacity;
            int index = modeSelectorIcons.IndexOf(mode);
            mode.burstIconOpacity(selectorOpacity, index, index == selectedFiringMode);
        }
    }

    void fire(bool isAkimbo = false)
    {
        if (fireModeSelection < 0)
            fireModeSelection = 3;

        if (fireModeSelection > 3)
            fireModeSelection = 0;

        if (fire1Bind.held && canShoot && !isSwinging) //if not swinging, guns can shoot //mb1 is primary fire
        {
            //player is shooting then, and we fire and reduce the magazine and how much we reload

            if (AttachedGun.magCount >= 1 && fireModeSelection != 2)
            {
                AttachedGun.magazines = 1;

                if (SwitchedMode == false)
                {
                    AttachedGun.shootAnim.SetBool("isShooting", AttachedGun.enableShooting);
                    AttachedGun.fire();
                    if (akimboOn) AkimboGun.fire();

                    SwitchedMode = true;
                }

                if (!(fire1Bind.held && canShoot && !isSwinging) || AttachedGun.magCount == 1 || AttachedGun.shootAnim.GetBool("isShooting") == false || AttachedGun.enableShooting == false)
                {
                    SwitchedMode = false;
                }
            }
            else {
                if (!dryFired && !dryFiredAkimbo && AttachedGun.magCount <= 0)
                {
                    dryFiredAkimbo = akimboOn;
                    dryFired = !akimboOn;
                    if (!isAkimbo) GetComponent<AudioSource>().PlayOneShot(dryFire);
                }
                SwitchedMode = false;
            }

            if (fireModeSelection == 2)
            {
                AttachedGun.magazines = 0;
                AttachedGun.reloading = false;//stop the reloading animation as fire two is enabled, since fire two is the nade burst firemode with no gun
                AttachedGun.shootAnim.SetBool("isShooting", true);
            }

            selectedMode = fireModeSelection;

            if (AttachedGun.magCount == 1 && AttachedGun.fireMode == Shoot.FireState.a)
            {
                AttachedGun.magCount = 2;
            }
        }

        if (AttachedGun.fireMode == Shoot.FireState.b3 && AttachedGun.magCount > 0)
        {
            AttachedGun.magazines = 1;
        }
        else
        {
            AttachedGun.magazines = 1;
        }

        if (!AttachedGun.enableShooting)
        {
            fade.assignbool = false; // disable crosshair animation

            SwitchedMode = false;

            if (AttachedGun.muzzleflash.enabled == true)
            {
                AttachedGun.muzzleflash.enabled = false;
                AttachedGun.muzzleflashlight.enabled = false;
                AttachedGun.muzzleflashlight.intensity = 0f;
                AttachedGun.muzzleflash.transform.localScale = new Vector3(1f, 1f, 1f);
            }
            else if (AttachedGun.muzzleflash.enabled == false && AttachedGun.muzzleflashlight.intensity != 0)
            {
                AttachedGun.muzzleflashlight.intensity = Mathf.Lerp(AttachedGun.muzzleflashlight.intensity, 0f, Time.deltaTime * 20);

                if (AttachedGun.muzzleflashlight.intensity > 0.001f)
                {
                    AttachedGun.muzzleflashlight.enabled = true;
                }
                else
                {
                    AttachedGun.muzzleflashlight.enabled = false;
                    AttachedGun.muzzleflashlight.intensity = 0f;
                }
            }
        }
        else if (!isAkimbo)
        {
            AttachedGun.shootAnim.SetBool("isShooting", AttachedGun.enableShooting);
        }
    }

    public void resetFireSwitch()
    {
        AttachedGun.isSwitching = false;
        AkimboGun.isSwitching = false;
    }

    public void setMagCount(int count)
    {
        AttachedGun.magCount = count;
        Reload.GetComponent<ReloadAnimation>().UpdateMagCount(AttachedGun.weaponName, count);
    }

    public void switchStrengthAug()
    {
        strengthAug = !strengthAug;
    }

    public void akimboSwitch()
    {
        akimboOn = !akimboOn;
    }


    public void LoadInNewPlayer(IKControl ikc)
    {
        attachedIK = ikc;
        AttachedGun.akimboIK = ikc;
        AkimboGun.akimboIK = ikc;
    }

    public void DelayedFireModeSelect()
    {
        fireModeSelection = CurrentfireModeSelection;
    }

    private void OnDisable()
    {
        cameraScript.lookPoint = new Vector3();
        Destroy(this);
    }
}
