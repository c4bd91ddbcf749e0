/*
 * Fires UnityEvents when an NPC, found by an EnemyController in the collider's parents, enters or
 * leaves this trigger. isin makes the enter events run once unless staytrigger repeats them every
 * physics step. A locked trigger ignores entries, and destroyonuse removes the object after the
 * first firing.
 */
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
		if (islocked || (isin && !staytrigger) || collision.GetComponentInParent<EnemyController>() == null)
			return;
		isin = true;
		foreach (Trigger t in Triggers)
			t.assign.Invoke();
		if (destroyonuse)
			Destroy(gameObject);
	}

	private void OnTriggerExit(Collider collision)
	{
		// Exit events need isin to be set, so they only follow an entry. isin is a single flag for
		// all NPCs, so the first one to leave fires them.
		if (!isin || collision.GetComponentInParent<EnemyController>() == null)
			return;
		isin = false;
		foreach (Trigger t in ExitTriggers)
			t.assign.Invoke();
	}
}
