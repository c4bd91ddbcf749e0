/*
 * An empty MonoBehaviour with no state and no behaviour.
 */
using UnityEngine;

public class FootstepController : MonoBehaviour
{
}
