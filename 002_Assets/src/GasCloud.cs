/*
 * An empty component that stores nothing and has no methods.
 */
using UnityEngine;

public class GasCloud : MonoBehaviour
{
}
