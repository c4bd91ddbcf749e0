/*
 * Holds one public bool, assignbool, and has no methods.
 */
using UnityEngine;

public class CrosshairFade : MonoBehaviour
{
    public bool assignbool;
}
