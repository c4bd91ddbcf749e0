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
	}

	public void onStart()
	{
	}

	public bool setInHandFOV(float fovVal)
	{
		return false;
	}

	public bool setThirdPerson()
	{
		return false;
	}

	public bool setFirstPerson()
	{
		return false;
	}

	public void resetTimer()
	{
	}

	public void setFirstPersonMaterials()
	{
	}

	public void setThirdPersonMaterials()
	{
	}

	private void setMaterials(bool firstPerson)
	{
	}
}
