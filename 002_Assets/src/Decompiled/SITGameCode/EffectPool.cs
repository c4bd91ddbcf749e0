using System;
using System.Collections.Generic;
using UnityEngine;

public class EffectPool : MonoBehaviour
{
	[SerializeField]
	[Range(10f, 300f)]
	private static int _objectLimit;

	[SerializeField]
	private GameObject[] _prefabObjects;

	public GameObject dummyObject;

	private AIController AIcontroller;

	private SoundController soundController;

	private shotEffectBatch effBatch;

	private LightController LC;

	private Dictionary<GameObject, EffectPoolManager> _objects;

	private int currentPoolIndex;

	private bool started;

	private static EffectPool _instance;

	public static EffectPool Instance => null;

	private void Awake()
	{
	}

	public void onStart()
	{
	}

	public EffectPoolManager getEffectPoolManager(GameObject prefab)
	{
		return null;
	}

	private EffectPoolManager generateObjectCopies(GameObject go)
	{
		return null;
	}

	public void SetUpEffectWithSaveComponent(GameObject go, int poolindex, int i)
	{
	}

	public void resetAllEffects()
	{
	}

	private void resizeObjectLimit(int nulim)
	{
	}

	public void DeparentTrap()
	{
	}

	public void fillPool(EffectPoolManager manager, GameObject prefab, int count, bool isProjector)
	{
		manager.basePrefab = prefab;
		manager.objlim = count;
	}
}
