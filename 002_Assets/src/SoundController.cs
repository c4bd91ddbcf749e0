/*
 * Declares only a nested serializable struct, audioDatas, which has no fields.
 */
using UnityEngine;

public class SoundController : MonoBehaviour
{
    [System.Serializable]
    public struct audioDatas
    {
    }
}
