/*
 * Fades a flare particle and its light when geometry blocks the line to the camera. Each
 * LateUpdate casts from the flare toward the first-person or third-person camera and sets Opacity
 * from how close a blocking hit on layer 0 or 19 is. It also passes the opacity's rate of change
 * as FadeMult through a material property block. The attached light turns off at 0.95 opacity or
 * below, back on above it, and the particle scaling mode switches along with it.
 */
using UnityEngine;

public class particleFlare : MonoBehaviour
{

    ParticleSystem attachedPS;

    public float fadeRange;
    public float fadeRate;

    Transform mainCam;
    Vector3 camDir;

    public LayerMask blockingLayers;
    public LayerMask FPblockingLayers;
    LayerMask usedLM;

    Ray camRay;
    Renderer attachedRender;

    RaycastHit hit;
    bool fading = false;
    float fadeValue;
    float prevfadeValue;
    float fadMult;

    public Light attachedLight;
    ParticleSystem.MainModule PSMM;

    CameraPivot campiv;

    bool stopped;

    LightFlickerEffect flicker;

    MaterialPropertyBlock properties;

    // Start is called before the first frame update
    void Start()
    {

        attachedPS = GetComponent<ParticleSystem>();
        PSMM = attachedPS.main;
        PSMM.scalingMode = ParticleSystemScalingMode.Hierarchy;
        fadeValue = 1;
        campiv = FindObjectOfType<CameraPivot>();

        properties = new MaterialPropertyBlock();
        attachedRender = GetComponentInChildren<Renderer>();
        attachedPS.GetComponent<ParticleSystemRenderer>().GetPropertyBlock(properties);
        flicker = GetComponentInChildren<LightFlickerEffect>();


    }

    // Update is called once per frame
    void LateUpdate()
    {
        if (campiv.appearance == CamAppearance.firstPerson)
        {
            // In first person the fake camera is preferred when present, and a separate layer mask
            // is used.
            mainCam = campiv.fakeCam != null ? campiv.fakeCam.transform : campiv.Cam.transform;
            usedLM = FPblockingLayers;
        }
        else
        {
            mainCam = campiv.Cam.transform;
            usedLM = blockingLayers;
        }
        camDir = mainCam.transform.position - transform.position;
        camRay.direction = camDir.normalized;
        camRay.origin = transform.position;
        bool blocked = Physics.Raycast(camRay, out hit, fadeRange + 1, usedLM, QueryTriggerInteraction.UseGlobal);
        flicker.Source = stopped ? 1f : 0.55f;
        // fadeValue is the hit distance over fadeRange: with fadeRange 2, a hit 0.5 away gives
        // 0.25. Hits at or beyond fadeRange, or on other layers, leave it at 1.
        if (blocked && Vector3.Distance(hit.point, transform.position) < fadeRange && (hit.collider.gameObject.layer == 0 || hit.collider.gameObject.layer == 19))
        {
            fadeValue = (Vector3.Distance(hit.point, transform.position) / fadeRange);
        }
        else
        {
            fadeValue = 1;
        }
        // prevfadeValue must be updated after this difference, or the rate would always read as
        // zero.
        fadMult = (fadeValue - prevfadeValue) / Time.deltaTime;
        prevfadeValue = fadeValue;

        attachedPS.GetComponent<ParticleSystemRenderer>().GetPropertyBlock(properties);

        properties.SetFloat("Opacity", fadeValue);
        // FadeMult maps the per-second change of opacity from the range -35..20 onto 0..2; a
        // steady opacity gives (0+35)/55*2 ≈ 1.27.
        properties.SetFloat("FadeMult", Mathf.Lerp(0, 2, (fadMult + 35f) / 55f));

        attachedRender.SetPropertyBlock(properties);

        if (attachedLight)
        {

            // The light is only re-enabled while the flicker effect is off.
            if (!attachedLight.enabled && fadeValue > 0.95f && !flicker.enabled)
            {
                attachedLight.enabled = true;
                PSMM.scalingMode = ParticleSystemScalingMode.Hierarchy;
            }
            else if (fadeValue <= 0.95f && attachedLight.enabled)
            {
                attachedLight.enabled = false;
                PSMM.scalingMode = ParticleSystemScalingMode.Local;
            }

        }

    }

    /// <summary>
    /// Sets the flicker source to 1 from the next LateUpdate on; the zeroed fade values are
    /// recomputed there from the raycast.
    /// </summary>
    public void Stop() {
        fadeValue = 0;
        prevfadeValue = 0;
        stopped = true;
    }
}
