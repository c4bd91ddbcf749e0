/*
 * An empty ScriptableObject type with no fields of its own.
 */
using UnityEngine;

public class VoicePack : ScriptableObject
{
}
