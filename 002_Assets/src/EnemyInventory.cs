/*
 * Container for an NPC's items. onStart adds the visible enemyInventory list and, on a fresh
 * start, spawns the hidden items as inactive children. onLoad destroys the spawned hidden items so
 * that the saved ones can be added back through addHiddenItemFromSerializer. eiStarted limits
 * onStart to one run.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyInventory : container
{
	public List<ItemInfo> enemyInventory;

	public List<ItemInfo> hiddenInventory;

	public List<ItemInfo> instantiatedHiddenInventory;

	private bool eiStarted;

	private bool eiLoaded;

	private void Start()
	{
		onStart();
	}

	public override void onStart(bool fromAdapter = false)
	{
		if (eiStarted)
			return;
		eiStarted = true;
		containedItems.AddRange(enemyInventory);
		// Hidden items are spawned only when neither the adapter nor a load has supplied them, so
		// they are not doubled.
		if (!fromAdapter && !eiLoaded)
			foreach (ItemInfo it in hiddenInventory)
				addHiddenItemFromAdapter(Instantiate(it, transform));
	}

	public override void onLoad()
	{
		clearHiddenObjects();
		eiLoaded = true;
	}

	public void addHiddenItemFromSerializer(ItemInfo it)
	{
		addHiddenItemFromAdapter(it);
	}

	private void clearHiddenObjects()
	{
		foreach (ItemInfo it in instantiatedHiddenInventory)
		{
			// Each item is removed from containedItems before it is destroyed, so the container
			// stops listing it.
			containedItems.Remove(it);
			Destroy(it.gameObject);
		}
		instantiatedHiddenInventory.Clear();
	}

	public void addHiddenItemFromAdapter(ItemInfo it)
	{
		it.gameObject.SetActive(false);
		instantiatedHiddenInventory.Add(it);
		containedItems.Add(it);
	}
}
