/*
 * An empty MonoBehaviour that stores nothing and runs nothing.
 */
using UnityEngine;

public class JournalMessage : MonoBehaviour
{
}
