/*
 * Keeps one EffectPoolManager per effect prefab, each holding a fixed number of inactive copies
 * parented under this object. Awake sets the static Instance and builds managers for the listed
 * prefabs. Any other prefab gets its manager the first time it is asked for, and a null prefab
 * gets a dummy manager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EffectPool : MonoBehaviour
{
	[SerializeField]
	[Range(10f, 300f)]
	private int _objectLimit;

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

	public static EffectPool Instance => _instance;

	private void Awake()
	{
		_instance = this;
		// started stops onStart from building the dictionary a second time if it was already
		// called before Awake.
		if (!started) onStart();
	}

	public void onStart()
	{
		started = true;
		// The Range attribute only limits the inspector; this floor guarantees at least 10 copies
		// per prefab even when the serialized value is lower.
		_objectLimit = Mathf.Max(_objectLimit, 10);
		_objects = new Dictionary<GameObject, EffectPoolManager>();
		effBatch = FindObjectOfType<shotEffectBatch>();
		foreach (GameObject go in _prefabObjects) getEffectPoolManager(go);
	}

	//the manager handing out the copies of that prefab, made on first ask
	public EffectPoolManager getEffectPoolManager(GameObject prefab)
	{
		// Each null request makes a new dummy manager, and all of them share dummyObject.
		if (prefab == null) return new EffectPoolDummy(dummyObject);
		// The prefab object is the dictionary key, so each distinct prefab gets its own manager
		// and a repeated request reuses it.
		if (!_objects.ContainsKey(prefab)) _objects[prefab] = generateObjectCopies(prefab);
		return _objects[prefab];
	}

	private EffectPoolManager generateObjectCopies(GameObject go)
	{
		GameObject[] gos = new GameObject[_objectLimit];
		for (int i = 0; i < gos.Length; i++)
		{
			gos[i] = Instantiate(go, transform);
			gos[i].SetActive(false);
		}
		// Each new manager takes the next running pool number, so managers are numbered 0, 1, 2 in
		// creation order. Each starts at index 0 with a limit equal to its array length.
		return new EffectPoolManager(gos, 0, _objectLimit, gameObject, go, effBatch, currentPoolIndex++);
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
		// A manager that is already filled is left alone, so a second call with another prefab or
		// count changes nothing.
		if (manager.filled) return;
		manager.basePrefab = prefab;
		manager.objlim = count;
		manager.effects = new EffectAndRelevantComponents[count];
		for (int i = 0; i < count; i++)
		{
			// Unlike generateObjectCopies, these copies are created without a parent.
			GameObject go = Instantiate(prefab);
			go.SetActive(false);
			manager.effects[i] = new EffectAndRelevantComponents(go);
		}
		manager.filled = true;
	}
}
