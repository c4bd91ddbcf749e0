/*
 * Component that only stores an integer key for other code to read.
 */
using UnityEngine;

public class physicskey : MonoBehaviour
{
    public int key;
}
