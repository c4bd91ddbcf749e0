/*
 * Marks its GameObject in Awake so it survives scene loads.
 */
using UnityEngine;

public class donotdestroy : MonoBehaviour
{
	private void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}
}
