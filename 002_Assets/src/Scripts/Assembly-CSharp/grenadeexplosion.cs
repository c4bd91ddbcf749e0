/*
 * An empty component that declares no data and no methods.
 */
using UnityEngine;

public class grenadeexplosion : MonoBehaviour
{
}
