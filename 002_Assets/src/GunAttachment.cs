/*
 * An empty MonoBehaviour with no state and no messages.
 */
using UnityEngine;

public class GunAttachment : MonoBehaviour
{
}
