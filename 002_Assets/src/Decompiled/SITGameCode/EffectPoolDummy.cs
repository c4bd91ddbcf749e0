using UnityEngine;

public class EffectPoolDummy : EffectPoolManager
{
	private GameObject dummy;

	public EffectPoolDummy(GameObject dummyEffect)
	{
	}

	public override GameObject next(Vector3 pos, Quaternion rot)
	{
		return null;
	}
}
