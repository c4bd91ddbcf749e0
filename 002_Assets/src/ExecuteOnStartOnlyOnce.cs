using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class ExecuteOnStartOnlyOnce : MonoBehaviour
{
	public List<UnityEvent> events;

	private void Start()
	{
	}

	//the first frame, after every Start, then never again
	private void Update()
	{
		foreach (UnityEvent e in events)
		{
			e.Invoke();
		}
		// Disabling stops Update, so the events run once unless re-enabled.
		enabled = false;
	}
}
