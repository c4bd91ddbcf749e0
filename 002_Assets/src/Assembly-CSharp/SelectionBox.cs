/*
 * A component that only holds a HitBox reference, mainObject, set in the inspector.
 */
using UnityEngine;

public class SelectionBox : MonoBehaviour
{
    public HitBox mainObject;
}
