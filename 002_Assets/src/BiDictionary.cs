/*
 * A one-to-one map usable in both directions, made of a forward and a reverse Dictionary kept in
 * step. Each dictionary is created on first access, so a default struct works without setup.
 * Because this is a struct, copies taken before the first access get separate dictionaries, while
 * copies taken after share the same ones.
 */
using System.Collections.Generic;

public struct BiDictionary<TKey, TValue> 
{
	private Dictionary<TKey, TValue> forwardDictionary;
	private Dictionary<TValue, TKey> reverseDictionary;

	public Dictionary<TKey, TValue> ForwardDictionary
	{
		get
		{
			return forwardDictionary ?? (forwardDictionary = new Dictionary<TKey, TValue>());
		}
	}

	public Dictionary<TValue, TKey> ReverseDictionary
	{
		get
		{
			return reverseDictionary ?? (reverseDictionary = new Dictionary<TValue, TKey>());
		}
	}

	public void Add(TKey key, TValue value)
	{
		// Checking the value first leaves both maps unchanged on a duplicate value. A duplicate
		// key throws in the forward Add before the reverse map is touched.
		if (ContainsValue(value)) throw new System.ArgumentException("An item with the same value has already been added.");
		ForwardDictionary.Add(key, value);
		ReverseDictionary.Add(value, key);
    }

	public bool TryGetValue(TKey key, out TValue value)
	{
		return ForwardDictionary.TryGetValue(key, out value);
	}

	public bool TryGetKey(TValue value, out TKey key)
	{
		return ReverseDictionary.TryGetValue(value, out key);
	}

	public bool ContainsKey(TKey key)
	{
		return ForwardDictionary.ContainsKey(key);
	}

	public bool ContainsValue(TValue value)
	{
		return ReverseDictionary.ContainsKey(value);
	}

	public void RemoveByKey(TKey key)
	{
		// The reverse entry is removed only when the key exists. Removing a missing key does
		// nothing.
		if (ForwardDictionary.TryGetValue(key, out TValue value))
			ReverseDictionary.Remove(value);
		ForwardDictionary.Remove(key);
    }

	public void RemoveByValue(TValue value)
	{
		if (ReverseDictionary.TryGetValue(value, out TKey key))
			ForwardDictionary.Remove(key);
		ReverseDictionary.Remove(value);
    }
}
