/// <summary>
/// swaps a particle or line renderer between its default material and an in-hand material, pushing
/// the field of view through a property block. onStart uses the LineRenderer when there is one,
/// otherwise the ParticleSystemRenderer, and keeps that renderer's shared material as the
/// third-person one. setFirstPerson, setThirdPerson and setInHandFOV all end in setMaterials, which
/// applies the material and the block together.
/// </summary>
public class InHandParticle : UnityEngine.MonoBehaviour
{
	public bool isBrass;

	private UnityEngine.ParticleSystem PS;

	private float brassTime;

	private UnityEngine.ParticleSystemRenderer rend;

	private UnityEngine.LineRenderer lineRend;

	public UnityEngine.Material InHandMaterial;

	private UnityEngine.Material DefMaterial;

	private UnityEngine.Material setFirstMaterial;

	private UnityEngine.Material setThirdMaterial;

	private bool isFirstPersonTex;

	private UnityEngine.MaterialPropertyBlock properties;

	private bool isTrail;

	private float setFov;

	private bool started;

	private void Start()
	{
		if (!started) onStart();
	}

	public void onStart()
	{
		started = true;
		PS = GetComponent<UnityEngine.ParticleSystem>();
		rend = GetComponent<UnityEngine.ParticleSystemRenderer>();
		lineRend = GetComponent<UnityEngine.LineRenderer>();
		isTrail = lineRend != null;
		// one of the two renderers must be present on this object.
		DefMaterial = isTrail ? lineRend.sharedMaterial : rend.sharedMaterial;
		setFirstMaterial = InHandMaterial;
		setThirdMaterial = DefMaterial;
		properties = new UnityEngine.MaterialPropertyBlock();
	}

	//the in-hand material draws with the first-person field of view
	public bool setInHandFOV(float fovVal)
	{
		// an unchanged value returns false and does nothing, so a caller can pass the value every
		// frame.
		if (setFov == fovVal) return false;
		setFov = fovVal;
		properties.SetFloat("_FOV", fovVal);
		// the current mode is kept and only the block's FOV changes.
		setMaterials(isFirstPersonTex);
		return true;
	}

	public bool setThirdPerson()
	{
		// the return value says whether a switch actually happened.
		if (!isFirstPersonTex) return false;
		setThirdPersonMaterials();
		return true;
	}

	public bool setFirstPerson()
	{
		if (isFirstPersonTex) return false;
		setFirstPersonMaterials();
		return true;
	}

	public void resetTimer()
	{
		brassTime = 0f;
	}

	public void setFirstPersonMaterials()
	{
		setMaterials(true);
	}

	public void setThirdPersonMaterials()
	{
		setMaterials(false);
	}

	private void setMaterials(bool firstPerson)
	{
		isFirstPersonTex = firstPerson;
		UnityEngine.Renderer r = isTrail ? (UnityEngine.Renderer)lineRend : rend;
		// sharedMaterial points at the material asset itself, so per-object values go through the
		// property block instead.
		r.sharedMaterial = firstPerson ? setFirstMaterial : setThirdMaterial;
		// the block is applied again after every material change.
		r.SetPropertyBlock(properties);
	}
}
