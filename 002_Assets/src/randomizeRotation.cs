/*
 * Sets each axis of the object's local rotation to a random angle from 0 to 360 at start.
 */
using UnityEngine;

public class randomizeRotation : MonoBehaviour
{
    
    void Start()
    {
        transform.localEulerAngles = new Vector3(Random.Range(0f, 360f), Random.Range(0f, 360f), Random.Range(0f, 360f));
    }

    
}
