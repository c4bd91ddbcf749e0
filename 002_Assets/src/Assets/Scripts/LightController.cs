/*
 * Estimates how brightly the player is lit by summing the attenuation values of registered
 * lightDetector components, and passes a slowly smoothed result to the player's
 * MaterialController. Detectors sit in an active and an inactive list: findLights fills both from
 * every Light in the scene, and detectors also join through addDetector. The updateLights
 * coroutine, started from LateUpdate, flags which active detectors are near the player and
 * promotes nearby inactive ones. FixedUpdate then adds up the detectors whose path to the player
 * is not blocked on directionalMask. FixedUpdate relies on onStart (or LoadInNewPlayer) having set
 * matController and playerColliders.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.HighDefinition;
using UnityEngine.UI;

public class LightController : MonoBehaviour
{

    public List<Texture2D> cookies;

    public Light[] lights;

    public GameObject lightTrigger;
    /// <summary>
    /// Public lists that addDetector, removeDetector, removeLight, muzzleFlash and findLights edit
    /// in place; findLights appends to them without clearing them first.
    /// </summary>
    public List<lightDetector> activeDetectors;
    public List<lightDetector> inactiveDetectors;

    public List<lightDetector> allDetectors;

    /// <summary>
    /// Snapshots are taken at the start of each updateLights pass, so the coroutine iterates stable
    /// copies while the public lists change across the frames it yields.
    /// </summary>
    private List<lightDetector> ActiveDetectors;

    private List<lightDetector> InactiveDetectors;

    private shotEffectBatch effectBatch;
    /// <summary>
    /// The null-conditional guards only the tag search; a Player-tagged object without
    /// PlayerMovement would still fail here.
    /// </summary>
    public Transform playerMesh
    {
        get
        {

            return GameObject.FindGameObjectWithTag("Player")?.GetComponent<PlayerMovement>().PlayerMesh.transform;
        }
    }

    public Light directionalLight;

    private Vector3 directionalLightAngle;

    /// <summary>
    /// Every read repeats the tag search, and updateLights and calculateAttenuation read it many
    /// times per frame.
    /// </summary>
    private Transform player
    {
        get
        {
            return GameObject.FindGameObjectWithTag("Player")?.transform;
        }
    }
    private float directionalLightIntensity;
    public Camera viewportEmulator;

    public Collider[] playerColliders;
    public Vector3[] colliderPositions;
    MarieIcon marieIcon;
    private Image MarieHaze;
    private RectTransform LightGauge;
    private Image LightGaugeImg;

    private float gatheredAttenuation;
    public float LerpedAttenuation;
    public float SlowLerpedAttenuation;
    private MaterialController matController;
    private LayerMask playerMask;
    public LayerMask ignoreMask;
    public LayerMask directionalMask;
    RaycastHit lightHit;
    private Thermoptic camo;
    private Ray directLightRay;
    private Ray lightRay;

    private Color gaugeColor;

    /// <summary>
    /// Caps how many detectors one updateLights pass may flag as in range. findLights sets it to 75
    /// + 75 × the "lightsetting" pref, so a setting of 2 gives 225.
    /// </summary>
    int maxrange = 75;

    private int SelectedqualitySetting;
    private lightDetector l;
    private bool lightsUpdating;
    int lightsChecked = 0;
    private bool started = false;
    Transform mainCam;
    public MeshRenderer[] MarieFace;
    public float FaceEmissionLimit;
    private Vector3 bodypart;
    private Dictionary<MeshRenderer, Color> renderers;
    private bool faceSet;
    public float AttenuationModifier;
    private bool directionalAngleSet;

    /// <summary>
    /// The guard skips onStart if another caller has already run it.
    /// </summary>
    void Start()
    {
        if (started == false)
            onStart();
    }
    public void onStart()
    {
        lights = FindObjectsOfType<Light>();
        allDetectors = new List<lightDetector>();
        directionalLightIntensity = directionalLight.intensity;
        var obj = GameObject.FindGameObjectWithTag("Player");
        camo = FindObjectOfType<Thermoptic>();
        effectBatch = GetComponent<shotEffectBatch>();
        marieIcon = player.GetComponent<MarieIcon>();

        matController = player.GetComponent<MaterialController>();
        playerMask = LayerMask.NameToLayer("Player");
        Collider[] colliders = obj.GetComponentsInChildren<Collider>();
        playerColliders = colliders;

        // These positions are a one-time capture; calculateAttenuation reads the live collider
        // transforms instead.
        List<Vector3> vectors = new List<Vector3>();
        foreach (Collider collider in colliders)
        {
            vectors.Add(collider.transform.position);
        }
        colliderPositions = vectors.ToArray();

        matController.lightController = this;
        gatheredAttenuation = 0f;

        started = true;
    }
    /// <summary>
    /// A new pass starts only after the previous coroutine has cleared lightsUpdating, so at most
    /// one updateLights runs at a time.
    /// </summary>
    void LateUpdate()
    {
        if (lightsUpdating == false)
            StartCoroutine(updateLights());
    }
    IEnumerator updateLights()
    {
        // A mask left at 0 in the inspector falls back to the "Walls" layer, which
        // calculateAttenuation also uses for its shadow linecasts.
        if (directionalMask == 0)
        {
            directionalMask = LayerMask.GetMask("Walls");
        }
        lightsUpdating = true;
        lightsChecked = 0;

        ActiveDetectors = activeDetectors.FindAll(d => d != null && d.isActiveAndEnabled);
        InactiveDetectors = new List<lightDetector>(inactiveDetectors);

        if (player != null)
        {
            for (int i = 0; i < ActiveDetectors.Count; i++)
            {

                l = ActiveDetectors[i];
                // After maxrange detectors have been counted as in range, every later detector in
                // this pass is flagged out of range without a distance test.
                if (lightsChecked >= maxrange)
                {
                    l.playerInRange = false; l.inRenderRange = false;
                }
                else
                {
                    float dist = Vector3.Distance(l.transform.position, player.position);
                    // Example: range 12 and detectionRange 50 at distance 30 gives 30/3 = 10 < 12,
                    // so playerInRange is true. The render test 12/3 = 4 > 30 fails, so
                    // inRenderRange is false.
                    if (dist / 3 < l.range && dist < l.detectionRange)
                    {
                        l.playerInRange = true;
                        if (l.range / 3 > dist)
                        {
                            l.inRenderRange = true;
                        }
                        else
                            l.inRenderRange = false;
                        if (l.debug)
                            print(dist);
                        lightsChecked += 1;
                    }
                    else
                    {
                        // Only out-of-range detectors get LightUpdate here; it writes the light's
                        // intensity from the distance and resets detectionRange to the detector's
                        // draw distance.
                        l.LightUpdate(dist);
                        l.inRenderRange = false;
                        l.playerInRange = false;
                    }
                }

            }
            // An inactive detector is enabled and moved to the active list when range/3 exceeds
            // the player distance. The loop yields after each detector, so it checks one per
            // frame, and it re-tests player because the player can vanish between frames.
            for (int i = 0; i < InactiveDetectors.Count && player != null; i++)
            {
                l = InactiveDetectors[i];
                float dist = Vector3.Distance(l.transform.position, player.position);
                if (l.range / 3 > dist)
                {
                    l.enabled = true;

                    addDetector(l);
                }
                yield return null;
            }

        }
        lightsUpdating = false;
        yield return null;
    }
    public void findLights()
    {
        // This recomputes the per-pass cap from the quality pref before the scene's lights are
        // collected.
        maxrange = 75 + 75 * PlayerPrefs.GetInt("lightsetting");
        allDetectors.Clear();
        lights = FindObjectsOfType<Light>();
        foreach (Light light in lights)
        {
            lightDetector detector = light.GetComponent<lightDetector>();

            if (detector == null)
            {
                detector = light.gameObject.AddComponent<lightDetector>();
                // A detector created here copies the Light's range through setProperties.
                detector.setProperties();
            }

            if (detector.LC != this)
            {
                detector.LC = this;
            }
            if (detector.enabled == true)
            {
                activeDetectors.Add(detector);
            }
            else
            {
                inactiveDetectors.Add(detector);
            }

            allDetectors.Add(detector);

        }

    }
    /// <summary>
    /// This avoids duplicates in the active list and drops the detector from the inactive one.
    /// </summary>
    public void addDetector(lightDetector det)
    {
        if (activeDetectors.Contains(det) == false)
            activeDetectors.Add(det);
        inactiveDetectors.Remove(det);
    }
    /// <summary>
    /// The inactive list gets no duplicate check here, unlike the active list in addDetector.
    /// </summary>
    public void removeDetector(lightDetector det)
    {
        activeDetectors.Remove(det);
        inactiveDetectors.Add(det);
    }
    /// <summary>
    /// This removes the detector from all three lists and restores the directional light's
    /// intensity captured in onStart.
    /// </summary>
    public void removeLight(lightDetector det)
    {
        allDetectors.Remove(det);
        if (directionalLight != null)
            directionalLight.intensity = directionalLightIntensity;
        activeDetectors.Remove(det);
        inactiveDetectors.Remove(det);
    }
    public void addLight(lightDetector det)
    {
        allDetectors.Add(det);
    }

    private void FixedUpdate()
    {
        calculateAttenuation();
    }

    private void calculateAttenuation()
    {
        // Attenuation is only updated while a player exists and its CharacterController is
        // enabled.
        if (player != null && player.GetComponent<CharacterController>().enabled == true)
        {
            float attenuation = calculateAttenuation(activeDetectors,playerColliders);
            if(directionalLight != null) directionalLight.intensity = directionalLightIntensity;

            // The lerp factors are 10 × fixedDeltaTime (0.2 at a 0.02 s step) for the fast value
            // and 0.25 × fixedDeltaTime (0.005) for the slow one; only the slow value reaches the
            // material controller.
            LerpedAttenuation = Mathf.Lerp(LerpedAttenuation, attenuation, 10 * Time.fixedDeltaTime);
            SlowLerpedAttenuation = Mathf.Lerp(SlowLerpedAttenuation, attenuation, 0.25f * Time.fixedDeltaTime);

            matController.attenuation = SlowLerpedAttenuation;

            if (directionalLight != null)
                directionalLight.spotAngle = 5f;

        }


    }

    /// <summary>
    /// This sums d.attenuation over detectors whose light is not blocked from any of the given
    /// colliders. The directional light skips the occlusion test.
    /// </summary>
    public float calculateAttenuation(List<lightDetector> detectors, Collider[] colliders)
    {
        gatheredAttenuation = 0f;

        foreach (lightDetector d in detectors)
        {
            if (d != null)
            {
                bool rendering = true;
                if (directionalLight == null || d.gameObject != directionalLight.gameObject)
                {
                    foreach (Collider collider in colliders)
                    {
                        lightRay.origin = projectedDetector(d.transform, collider.transform.position, 0f);

                        lightRay.direction = d.transform.position - lightRay.origin;

                        // The test point sits near the collider, offset by the four-argument
                        // projectedDetector. A Linecast from it to the light that hits
                        // directionalMask marks the detector as shadowed for every collider. A
                        // shadowed spotlight gets a modifier of 1/2.1 ≈ 0.476, which lightDetector
                        // applies to its next attenuation.
                        Vector3 shadowpoint = projectedDetector(d.transform, collider.transform.position, 0.89f, 0.1f);

                        if (Physics.Linecast(shadowpoint, d.transform.position, out lightHit, directionalMask))
                        {
                            rendering = false;
                            if (d.spotlight == true)
                            {

                                d.SetAttenuationModifier(1f / 2.1f);
                            }
                            break;
                        }

                    }

                }

                if (rendering == true)
                {
                    float dAtten = d.attenuation;
                    // Spotlights count only while updateLights has flagged playerInRange; other
                    // lights count whenever their attenuation is positive.
                    if (dAtten > 0f && (d.spotlight == false || d.playerInRange == true))
                    {


                        gatheredAttenuation += dAtten;



                    }
                }


            }

        }
        // Example: two unblocked detectors of 3 each give 6 / 1.2 = 5.
        return gatheredAttenuation / 1.2f;
    }
    /// <summary>
    /// An inactive detector is added to the active list but not removed from the inactive one, then
    /// flashed. A shot effect runs from the effect holder to the light when a holder exists.
    /// </summary>
    public void muzzleFlash(lightDetector det, bool shotbyPlayer)
    {
        if (activeDetectors.Contains(det) == false)
        {
            if (inactiveDetectors.Contains(det) == true)
            {
                activeDetectors.Add(det);
            }
        }
        det.flash(shotbyPlayer);
        Transform holder = effectBatch.effectHolder;
        if (holder != null)
        {
            effectBatch.start = holder.position;
            effectBatch.end = det.transform.position;
            effectBatch.fireShot();
        }
    }
    /// <summary>
    /// This sums the attenuation of active detectors that are not blocked on ignoreMask. Each
    /// linecast starts one unit past a collider, on the side away from the light. Unlike
    /// calculateAttenuation, it has no spotlight range check and no division by 1.2.
    /// </summary>
    public float checkRagdoll(Collider[] colliders)
    {
        float attenuation = 0f;
        foreach (lightDetector d in activeDetectors)
        {
            if (d != null)
            {
                bool ignored = false;
                foreach (Collider col in colliders)
                {
                    if (Physics.Linecast(col.transform.position + (col.transform.position - d.transform.position).normalized, d.transform.position, ignoreMask))
                    {
                        ignored = true;
                        break;
                    }
                }

                if (ignored == false)
                {
                    attenuation += d.attenuation;
                }

            }
        }
        return attenuation;
    }



    /// <summary>
    /// Settings 0 to 3 pick shadow resolutions and ranges for each detector. For detectors that are
    /// not active and enabled, setting 0 turns shadows off, while higher settings give hard shadows
    /// to lights that had none. Any other value only stores the setting.
    /// </summary>
    public void setQualitySetting(int setting)
    {
        SelectedqualitySetting = setting;
        foreach (Light light in lights)
        {
            lightDetector det = light.GetComponent<lightDetector>();
            switch (setting)
            {
                case 0:
                    det.setQualitySettings(512, 128, 25f, 40f);
                    if (det.isActiveAndEnabled == false)
                        if (light.shadows != LightShadows.None)
                            light.shadows = LightShadows.None;


                    break;
                case 1:
                    det.setQualitySettings(1024, 256, 25f, 45f);
                    if (det.isActiveAndEnabled == false)
                        if (light.shadows == LightShadows.None)
                            light.shadows = LightShadows.Hard;
                    break;
                case 2:
                    det.setQualitySettings(2048, 512, 25f, 50f);
                    if (det.isActiveAndEnabled == false)
                        if (light.shadows == LightShadows.None)
                            light.shadows = LightShadows.Hard;
                    break;
                case 3:
                    det.setQualitySettings(2048, 1024, 25f, 55f);
                    if (det.isActiveAndEnabled == false)
                        if (light.shadows == LightShadows.None)
                            light.shadows = LightShadows.Hard;
                    break;
            }

        }

    }
    public void setDrawDistance(float Range)
    {
        foreach (lightDetector d in allDetectors)
        {
            d.setDrawDistance(Range);
        }
    }

    /// <summary>
    /// Returns the index of cookie in the list, appending it when absent; a new texture added to a
    /// list of 3 gets index 3.
    /// </summary>
    public int assignCookie(Texture cookie)
    {
        int number = -1;
        for (int i = 0; i < cookies.Count; i++)
        {
            if (cookies[i] == cookie)
            {
                number = i;
                break;
            }
        }
        if (number == -1)
        {
            cookies.Add((Texture2D)cookie);
            number = cookies.Count - 1;
        }
        return number;
    }
    /// <summary>
    /// angle is compared exactly: 1 returns the light's position. 0 returns the collider's x and z
    /// at the height of the light + (0, 1.11, 0) + range × forward projected off the light's up
    /// axis. Other values blend between those shapes.
    /// </summary>
    public Vector3 projectedDetector(Transform lightTransform, Vector3 colliderPosition, float angle)
    {
        Vector3 point = new Vector3(0, 0, 0);

        Vector3 forwardDirection = lightTransform.forward;
        Vector3 up = lightTransform.up;
        Vector3 lightPosition = lightTransform.position;

        float falloff = lightTransform.GetComponent<lightDetector>().range;
        Vector3 angled = Vector3.Lerp(forwardDirection * falloff + (up), up * falloff, angle);
        point = Vector3.Lerp((angled), (Vector3.ProjectOnPlane(forwardDirection, up)) * falloff + (lightPosition + new Vector3(0, 1.11f, 0)), 1 - angle);

        if (angle == 1)
        {
            point = lightTransform.position;
        }
        else if (angle == 0)
        {
            point = Vector3.Lerp(point, new Vector3(colliderPosition.x, point.y, colliderPosition.z), 1f);
        }

        return point;

    }
    /// <summary>
    /// The result is the collider position plus half of a blend between 0.6 × forward and 0.5 ×
    /// forward plus a sideways cross-product term. With the call's 0.89 and 0.1 and a level
    /// forward, that is about 0.26 along forward and 0.49 to the side.
    /// </summary>
    public Vector3 projectedDetector(Transform lightTransform, Vector3 colliderPosition, float aspect, float size)
    {
        Vector3 point = new Vector3(0, 0, 0);

        Vector3 forwardDirection = lightTransform.forward;

        Vector3 upoffset = forwardDirection * size;

        Vector3 rightoffset = Vector3.Cross(Vector3.up, (forwardDirection + upoffset));
        Vector3 yoffset = Vector3.Lerp(Vector3.zero, forwardDirection, 0.5f);

        point = Vector3.Lerp(yoffset + upoffset, yoffset + rightoffset, aspect);

        point = Vector3.Lerp(point + colliderPosition, colliderPosition, 0.5f);



        return point;
    }
    public void LoadInNewPlayer(bool fromDeath = false)
    {
        // This unlinks the old MaterialController before the components are re-read from the
        // current Player-tagged object.
        matController.lightController = null;

        marieIcon = player.GetComponent<MarieIcon>();
        matController = player.GetComponent<MaterialController>();
        playerMask = LayerMask.NameToLayer("Player");
        Collider[] colliders = GameObject.FindGameObjectWithTag("Player").GetComponentsInChildren<Collider>();
        playerColliders = colliders;

        List<Vector3> vectors = new List<Vector3>();

        foreach (Collider collider in colliders)
        {
            vectors.Add(collider.transform.position);
        }
        colliderPositions = vectors.ToArray();

        matController.lightController = this;
    }
}
