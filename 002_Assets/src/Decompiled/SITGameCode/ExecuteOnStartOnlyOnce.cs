using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class ExecuteOnStartOnlyOnce : MonoBehaviour
{
	public List<UnityEvent> events;

	private void Start()
	{
	}

	private void Update()
	{
	}
}
