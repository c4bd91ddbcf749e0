/*
 * An empty component that declares no fields and runs no code.
 */
using UnityEngine;

public class FlagsForSaveFiles : MonoBehaviour
{
}
