/*
 * An empty component with no state and no behaviour.
 */
using UnityEngine;

public class weaponforceanim : MonoBehaviour
{
}
