/*
 * An empty MonoBehaviour that declares no data and runs no code.
 */
using UnityEngine;

public class GameplayMenu : MonoBehaviour
{
}
