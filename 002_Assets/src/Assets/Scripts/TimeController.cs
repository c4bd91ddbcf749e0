/*
 * Holds one float, timescaleSetting, which defaults to 1; the class runs no code.
 */
using UnityEngine;

public class TimeController : MonoBehaviour
{
    public float timescaleSetting = 1f;
}
