/*
 * Holds one float, fieldOfView, and runs no code of its own.
 */
using UnityEngine;

public class BackZoom : MonoBehaviour
{
    public float fieldOfView;
}
