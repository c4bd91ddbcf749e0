/*
 * An empty MonoBehaviour with no state and no messages.
 */
using UnityEngine;

public class countdown : MonoBehaviour
{
}
