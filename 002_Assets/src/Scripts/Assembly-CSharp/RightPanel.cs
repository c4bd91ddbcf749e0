/*
 * An empty component with no fields, methods or messages.
 */
using UnityEngine;

public class RightPanel : MonoBehaviour
{
}
