/*
 * Holds one GameObject reference, gameModeObject, and runs no code.
 */
using UnityEngine;

public class SystemLauncher : MonoBehaviour
{
    public GameObject gameModeObject;
}
