using UnityEngine;

/// <summary>
/// A god forsaken parent script lol
/// </summary>
[ExecuteInEditMode]
public class parentplayer : MonoBehaviour
{
}
