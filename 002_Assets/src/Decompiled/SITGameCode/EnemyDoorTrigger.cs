using System;
using UnityEngine;
using UnityEngine.Events;

public class EnemyDoorTrigger : MonoBehaviour
{
	[Serializable]
	public struct Trigger
	{
		public string note;

		public UnityEvent assign;
	}

	[Serializable]
	public struct ExitTrigger
	{
		public string note;

		public UnityEvent assign;
	}

	public Trigger[] Triggers;

	public Trigger[] ExitTriggers;

	public bool staytrigger;

	public bool destroyonuse;

	public bool islocked;

	public bool isin;

	private void OnTriggerStay(Collider collision)
	{
	}

	private void OnTriggerExit(Collider collision)
	{
	}
}
