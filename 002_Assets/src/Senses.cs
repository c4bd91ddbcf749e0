/*
 * An empty MonoBehaviour that adds nothing beyond its base class.
 */
using UnityEngine;

public class Senses : MonoBehaviour
{
}
