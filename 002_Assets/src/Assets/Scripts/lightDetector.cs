/*
 * Attaches to a Light and works out attenuation, the value LightController sums to judge how lit
 * the player is. onStart caches the Light, marks it as spot or area, counts child LightBulbs, sets
 * a starting intensity and registers with a LightController, searching for one if LC is unset. A
 * directional light also becomes the controller's directionalLight when it has none. LightUpdate,
 * called with the player distance, writes the light's own intensity from calculateAttenuation and
 * decays the boost added by flash. Bulb changes scale spotlight attenuation and disable the
 * component once no bulbs remain.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering.HighDefinition;

public class lightDetector : MonoBehaviour
{

    public Color sampledColor;
    public Vector3 projected;
    public int assignedCookie;
    public bool muzzleFlash;
    [HideInInspector]
    public LightController LC;
    private Light targetLight;
    private HDAdditionalLightData targetLightData;
    public float range;
    public float detectionRange;
    bool positiveAreaSide = false;
    private float intensity;
    private float startIntensity;
    private float intensityMultiplier;
    public bool inRenderRange;
    private float distFraction;
    private float cosSpotAngle;
    public float attenuation;
    public bool spotlight;
    public bool arealight;
    public Vector2 areasize = new Vector2(0.05f, 0.05f);
    public bool BakedNoShadows;
    private bool alwaysShadows;
    public Vector3 lookDirection;
    public float spotangle;
    public float cross;
    public int highreslight;
    private bool Ison = false;
    float updateTick = 0f;
    bool ticking = false;
    public bool debug;
    int maxShadowResolution;
    int minShadowResolution;

    public bool playerInRange;

    float maxrange = 35f;
    float midrange = 25f;

    public float shadowdim = 0f;
    float maxDraw = 50;
    bool shadowCached = false;
    HDCachedShadowManager insShadMan;
    private Vector3 forward;
    private Quaternion rot;
    private Vector3 position;
    private List<LightBulb> lightbulbs;
    private int bulbCount;
    private float bulbPercentage;
    private float maxBulb;
    private float spotlightRadius;
    private float innerAngle;
    /// <summary>
    /// calculateAttenuation reads the first entry, 7, as the minimum spot angle.
    /// </summary>
    private float[] falloffDistance = { 7.0f, 10.0f, 14.5f, 24.0f, 43.0f, 84.0f };
    private float[] radiusFallof = { 0.1f, 0.25f, 1.0f, 2.5f, 6.0f, 8f };
    public float AttenuationRange;

    private float AttenuationModifier = 1f;
    private bool switchedLightUnit;

    public void setProperties()
    {
        range = GetComponent<Light>().range;
    }
    /// <summary>
    /// Point and spot lights take 10 × the Light's intensity; area lights keep their previous
    /// value.
    /// </summary>
    public void setColorIntensity()
    {
        if (targetLight.type == LightType.Directional)
        {
            intensity = 100000f;
        }
        else if (targetLight.type == LightType.Point || targetLight.type == LightType.Spot)
        {
            intensity = targetLight.intensity * 10f;
        }
        sampledColor = targetLight.color;
    }
    
    public void setColorIntensity(Color colorInput)
    {
        if (targetLight.type == LightType.Directional)
        {
            intensity = 100000f;
        }
        else if (targetLight.type == LightType.Point)
        {
            intensity = targetLight.intensity * 15.07f;
        }
        else if (targetLight.type == LightType.Spot)
        {
            // A spotlight's stored intensity is multiplied by the color's RGB average, so (0.5,
            // 0.5, 0.5) halves it, and each call multiplies it again.
            intensity = calculateColorIntensity(colorInput) * lightIntensity();
        }
        sampledColor = colorInput;
    }
    public float calculateColorIntensity(Color colorInput)
    {
        return (colorInput.r + colorInput.g + colorInput.b) / 3;
    }
    /// <summary>
    /// Example: innerAngle 50 gives 7.225 × 50^1.001 ≈ 362.7, so a white color returns about
    /// 4637.3.
    /// </summary>
    public float calculateCookieIntensity(Color colorInput)
    {
        float val = 7.225f * Mathf.Pow(innerAngle, 1.001f);
        return (colorInput.r + colorInput.g + colorInput.b) / 3 * (5000 - val);
    }

    private Transform transformget;

    private bool started =false;
    void Start()
    {
        onStart();



        started = true;

    }
    public void onStart()
    {
        targetLight = GetComponent<Light>();
        transformget = transform;
        forward = transformget.forward;
        rot = transformget.rotation;
        position = transformget.position;
        switch (targetLight.type)
        {
            case LightType.Directional:
                spotlight = false;
                break;
            case LightType.Point:
                spotlight = false;



                break;
            case LightType.Spot:
                spotlight = true;
                break;
            case LightType.Area:
                arealight = true;
                break;
        }


        // Area lights leave targetLightData null; spotlights read their inner angle from it.
        if (!arealight)
            targetLightData = targetLight.GetComponent<HDAdditionalLightData>();

        if (spotlight)
        {
            innerAngle = targetLightData.innerSpotPercent;
        }
        startIntensity = targetLight.intensity;
        if (LC == null)
        {
            LC = FindObjectOfType<LightController>();
        }
        lightbulbs = new List<LightBulb>(GetComponentsInChildren<LightBulb>());
        bulbCount = lightbulbs.Count;
        // maxBulb stays at the startup count. bulbPercentage is current over startup bulbs, so
        // losing one of 4 gives 0.75.
        maxBulb = bulbCount;
        bulbPercentage = 1f;

        // Example: a Light intensity of 2 starts this at 62.84.
        intensity = targetLight.intensity * 10f * 3.142f;
        if (LC.directionalLight == null && targetLight.type == LightType.Directional)
        {
            LC.directionalLight = targetLight;
        }

        // Registering puts this detector on the controller's active list.
        LC.addDetector(this);
        sampledColor = targetLight.color;
        AttenuationModifier = 1f;

        spotlightRadius = targetLight.spotAngle / 2;
        switchedLightUnit = false;
    }

    public void LightUpdate(float dist)
    {
        // The light shows the computed attenuation plus about 0.0236. The flash boost then shrinks
        // by intensityMultiplier × clamp01(dt·20), roughly a third per call at 60 fps.
        targetLight.intensity = calculateAttenuation(dist) + 0.0075f * 3.142f;
        float flashFade = intensityMultiplier * Mathf.Clamp01(Time.deltaTime * 20);
        intensity -= flashFade;
        intensityMultiplier -= flashFade;

        this.detectionRange = maxDraw;


    }
    private void ShadowUpdateTick()
    {



        // The light is registered once with HDRP's cached shadow manager, then the tick is reset.
        if (insShadMan == null)
        {
            insShadMan = HDCachedShadowManager.instance;
        }
        if (shadowCached == false)
        {
            insShadMan.ForceRegisterLight(targetLightData);

            shadowCached = true;
        }

        updateTick = 0.5f;
        ticking = false;
    }
    public void OnDisable()
    {
        // Disabling zeroes the light and its volumetric dimmer so a disabled detector shows
        // nothing.
        targetLight.intensity = 0f;

        if (targetLightData != null)
        {
            if (targetLightData.volumetricDimmer != 0f)
                targetLightData.volumetricDimmer = 0f;
        }



        Ison = false;
    }
    public void OnEnable()
    {
        if (targetLight == null)
            targetLight = GetComponent<Light>();

        // The light starts dark after enabling and only lights up once LightUpdate runs.
        targetLight.intensity = intensity * 0f;
        if (sampledColor != targetLight.color)
        {
            setColorIntensity(sampledColor);
        }
        Ison = true;
    }
    public void flash(bool shotbyPlayer, float setintensity = 10f)
    {
        updateIntensity(setintensity);
    }
    public float calculateAttenuation(float distance)
    {


        float attenuation = 0f;
        float currentIntensity = intensity;
        // A spot angle below 7 is raised on the Light itself.
        if (targetLight.spotAngle < falloffDistance[0])
        {



            targetLight.spotAngle = falloffDistance[0];
        }
        if (targetLight.type == LightType.Spot)
        {
            currentIntensity = lightIntensity();
        }

        else if (targetLight.type == LightType.Point)
        {
            currentIntensity *= 0.125f;
        }

        // Directional lights return 1. Other non-spot lights return intensity × 3.142, whatever
        // the distance. Spotlights pass I/(d²+1) through getAttenuationOfSpotlight, then scale by
        // (0.001 + bulbPercentage), the radius term clamped to 0–2, and 35. All results are
        // multiplied by AttenuationModifier and stored in the attenuation field.
        if (targetLight.type != LightType.Directional)
        {


            float lightDistanceAttenuation = currentIntensity / (Mathf.Pow(distance, 2) + 1);
            if (spotlight == true)
            {
                lightDistanceAttenuation = getAttenuationOfSpotlight(lightDistanceAttenuation);
                attenuation = lightDistanceAttenuation * (0.001f + bulbPercentage) * (Mathf.Clamp(radiusAttenuationRange() , 0f, 2f));



                attenuation *= 35;
            }
            else
            {

                attenuation += intensity * 3.142f;

            }



        }
        else
        {
            attenuation = 1f;
        }
        attenuation = attenuation * AttenuationModifier;

        this.attenuation = attenuation;




        return attenuation;
    }

    /// <summary>
    /// Example: spot angle 30 gives 50 / 30^0.4 ≈ 12.83, so the result is Imax × 13.83 + Imin ×
    /// spotfraction + 1; distance only enters through spotfraction.
    /// </summary>
    public float getAttenuationOfSpotlight(float distanceAttenuation)
    {
        float distancetofalloff = 50f / (Mathf.Pow(targetLight.spotAngle, 0.4f));
        distancetofalloff = Mathf.Max(distancetofalloff, 1f);
        float spotfraction = distanceAttenuation / distancetofalloff;
        float Imax = lightIntensity() * 3.142f ;
        float Imin = (Imax / 20) * (1 / (1 + targetLight.spotAngle / 90));

        return (Imax * (distancetofalloff + 1)) + (Imin * spotfraction + 1);
    }
    /// <summary>
    /// radius is half the startup spot angle. Angles up to 30 return radius; from 60 up, radius ×
    /// angle / 20 − 1. Example: 40 at start and now gives 20 + 19 × 0.333 ≈ 26.3, which the caller
    /// clamps to 2.
    /// </summary>
    public float radiusAttenuationRange()
    {
        spotangle = targetLight.spotAngle;
        float radius = spotlightRadius;
        float radiusoffset = ((radius * spotangle / 20f) - 1);
        return Mathf.Lerp(radius, radiusoffset, Mathf.Clamp((spotangle - 30) / 30f, 0, 1f));
    }
    public bool checkAngle(Vector3 objectPosition, Vector3 detectorPosition)
    {
        // True when the object is below the detector.
        if (objectPosition.y < detectorPosition.y)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// The point is lowered by 3 and cast toward the light onto the plane holding the light's
    /// forward and up axes; a miss returns the zero vector.
    /// </summary>
    public Vector3 positionOnPlane(Vector3 objectPosition)
    {
        objectPosition = new Vector3(objectPosition.x, objectPosition.y - 3, objectPosition.z);
        Plane plane = new Plane(transform.position - transform.forward * -10, transform.position, transform.position + transform.up * 100);
        Ray ray = new Ray(objectPosition, transform.position - objectPosition);

        if (plane.Raycast(ray, out float enter))
        {
            return ray.GetPoint(enter);
        }

        return new Vector3(0, 0, 0);
    }
    public void setQualitySettings(int maxShadowRes, int minShadowRes, float midRange, float maxRange)
    {
        maxShadowResolution = maxShadowRes;
        minShadowResolution = minShadowRes;
        midrange = midRange;
        maxrange = maxRange;

    }
    public void setDrawDistance(float drawRange)
    {
        maxDraw = drawRange;
    }
    public void updateIntensity(float setintensity)
    {
        // The cap is checked before adding, so one call can pass 500. A default flash from zero
        // adds 1000, and further flashes are refused until decay brings the boost under 500.
        if (intensityMultiplier < 500f)
        {
            if (targetLight.type == LightType.Directional)
            {
                intensity += 10000f;
                intensityMultiplier += 10000f;
            }
            if (targetLight.type == LightType.Point || targetLight.type == LightType.Spot)
            {
                intensity += setintensity * 100f;
                intensityMultiplier += setintensity * 100f;

            }
        }
    }
    public void addLightBulb(LightBulb bulb)
    {
        // bulbCount can pass the startup count, putting bulbPercentage above 1.
        if (lightbulbs.Contains(bulb) == false)
        {
            lightbulbs.Add(bulb);
            bulbCount += 1;
        }
        bulbPercentage = bulbCount / maxBulb;
    }
    public void destroyLightBulb(LightBulb bulb)
    {
        if (lightbulbs.Contains(bulb))
        {
            lightbulbs.Remove(bulb);
            bulbCount -= 1;
        }
        bulbPercentage = bulbCount / maxBulb;
        if (bulbCount <= 0)
        {
            bulbCount = 0;
            targetLight.intensity = 0;
            // Disabling at zero bulbs also runs OnDisable, which darkens the light.
            enabled = false;

        }
    }
    public void remakeLightBulb(LightBulb bulb)
    {
        if (lightbulbs.Contains(bulb) == false)
        {
            lightbulbs.Add(bulb);
            bulbCount += 1;
        }
        bulbPercentage = bulbCount / maxBulb;
        if (bulbCount > 0)
        {
            // Re-enabling happens as soon as any bulb is back.
            enabled = true;
        }
    }
    private float lightIntensity()
    {
        return intensity;
    }
    public void SetAttenuationModifier(float modifier)
    {
        // The modifier persists and scales every later calculateAttenuation result until set
        // again.
        AttenuationModifier = modifier;
        switchedLightUnit = false;
    }
}
