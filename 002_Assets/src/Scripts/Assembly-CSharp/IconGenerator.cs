public class IconGenerator : UnityEngine.MonoBehaviour
{
	private UnityEngine.Camera cam;

	public UnityEngine.Vector2Int gridSize;

	public UnityEngine.Rect iconmodifier;

	public int gridResolution;

	public UnityEngine.Vector3 boundsLocalCenter;

	public UnityEngine.Vector3 extents;

	private bool started;

	public float boundsZSize;

	private UnityEngine.Vector2Int texturesize;

	private UnityEngine.RenderTexture rTex;

	private UnityEngine.Texture2D setTex;

	private UnityEngine.Texture2D generatedTex;

	public UnityEngine.Light attachedLight;

	private void Start()
	{
	}

	public void onStart()
	{
	}

	public UnityEngine.Texture2D generateSlotIcon(UnityEngine.Transform ItemOperated)
	{
		return null;
	}

	private UnityEngine.Bounds getBounds(UnityEngine.Transform ItemOperated)
	{
		return default(UnityEngine.Bounds);
	}

	public UnityEngine.Texture2D generateOrto(UnityEngine.Transform ItemOperated)
	{
		return null;
	}

	public bool[,] CollisionGrid(UnityEngine.Texture2D setTex)
	{
		return null;
	}

	private void SetIconLayer(UnityEngine.Transform ItemOperated, int layer, System.Collections.Generic.List<UnityEngine.GameObject> changed, System.Collections.Generic.List<int> originalLayers)
	{
	}
}
