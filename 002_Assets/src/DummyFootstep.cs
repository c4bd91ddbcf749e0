/*
 * Holds a private playFootstep method whose body is empty.
 */
using UnityEngine;

public class DummyFootstep : MonoBehaviour
{
	private void playFootstep()
	{
	}
}
