using System.Collections.Generic;

public struct BiDictionary<TKey, TValue> 
{
	private Dictionary<TKey, TValue> forwardDictionary;
	private Dictionary<TValue, TKey> reverseDictionary;

	public Dictionary<TKey, TValue> ForwardDictionary
	{
		get
		{
			return null;
		}
	}

	public Dictionary<TValue, TKey> ReverseDictionary
	{
		get
		{
			return null;
		}
	}

	public void Add(TKey key, TValue value)
	{
    }

	public bool TryGetValue(TKey key, out TValue value)
	{
		value = default(TValue);
		return default(bool);
	}

	public bool TryGetKey(TValue value, out TKey key)
	{
		key = default(TKey);
		return default(bool);
	}

	public bool ContainsKey(TKey key)
	{
		return default(bool);
	}

	public bool ContainsValue(TValue value)
	{
		return default(bool);
	}

	public void RemoveByKey(TKey key)
	{
    }

	public void RemoveByValue(TValue value)
	{
    }
}
