/*
 * An empty component with no fields, methods or messages of its own.
 */
using UnityEngine;

public class MarieIcon : MonoBehaviour
{
}
