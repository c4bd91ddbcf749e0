/*
 * Watches a HealthScript. Once HP reaches 0 while not quest-locked, it marks the tracker dead,
 * fires the triggers and disables itself so this happens only once. deadfucker can also be called
 * directly, and unlock releases a lock.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

public class enemydeathtrigger : MonoBehaviour
{
	[Serializable]
	public struct Trigger
	{
		public string note;

		public UnityEvent assign;
	}

	public Trigger[] Triggers;

	public HealthScript health;

	public bool questlocked;

	public characteralivetracker charalive;

	public bool dontTriggerOnLoad;

	private void Start()
	{
	}

	private void Update()
	{
		// While questlocked, Update returns before disabling itself, so it keeps polling. After
		// unlock it fires on the next frame if the NPC is dead.
		if (health.HP > 0 || questlocked)
			return;
		deadfucker();
		enabled = false;
	}

	public void deadfucker()
	{
		if (questlocked)
			return;
		if (charalive != null)
			charalive.dead = true;
		foreach (Trigger t in Triggers)
			t.assign.Invoke();
	}

	public void unlock()
	{
		questlocked = false;
	}
}
