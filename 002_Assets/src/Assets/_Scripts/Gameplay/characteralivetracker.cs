/*
 * Holds a single public dead flag and runs no code.
 */
using UnityEngine;

public class characteralivetracker : MonoBehaviour
{
    public bool dead;
}
