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
	}

	public override void onStart(bool fromAdapter = false)
	{
	}

	public override void onLoad()
	{
	}

	public void addHiddenItemFromSerializer(ItemInfo it)
	{
	}

	private void clearHiddenObjects()
	{
	}

	public void addHiddenItemFromAdapter(ItemInfo it)
	{
	}
}
