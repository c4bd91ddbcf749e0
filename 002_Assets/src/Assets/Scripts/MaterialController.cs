/*
 * Holds a hidden LightController reference and an attenuation value, and runs no code.
 */
using UnityEngine;

public class MaterialController : MonoBehaviour
{
    [HideInInspector]
    public LightController lightController;
    public float attenuation;
}
