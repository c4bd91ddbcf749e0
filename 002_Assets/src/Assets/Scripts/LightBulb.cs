/*
 * An empty component with nothing to store and nothing to run.
 */
using UnityEngine;

public class LightBulb : MonoBehaviour
{
}
