/// <summary>
/// renders an item into a texture for hotbar icons. The attached camera is switched to
/// orthographic, framed on the union of the item's collider bounds, and rendered into one
/// RenderTexture that is reused, and the pixels are then copied into a new Texture2D.
/// generateSlotIcon runs onStart itself when Start has not run yet, so icons can be asked for
/// before this object starts.
/// </summary>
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
		if (!started)
			onStart();
	}

	public void onStart()
	{
		cam = GetComponent<UnityEngine.Camera>();
		// for example gridSize (2,1) with gridResolution 64 gives a 128 by 64 texture.
		texturesize = gridSize * gridResolution;
		rTex = new UnityEngine.RenderTexture(texturesize.x, texturesize.y, 24);
		started = true;
	}

	public UnityEngine.Texture2D generateSlotIcon(UnityEngine.Transform ItemOperated)
	{
		if (!started)
			onStart();
		setTex = generateOrto(ItemOperated);
		return setTex;
	}

	private UnityEngine.Bounds getBounds(UnityEngine.Transform ItemOperated)
	{
		// the box starts with zero size at the item's origin, so the origin is always inside it;
		// colliders on inactive children are included too.
		UnityEngine.Bounds bounds = new UnityEngine.Bounds(ItemOperated.position, UnityEngine.Vector3.zero);
		foreach (UnityEngine.Collider col in ItemOperated.GetComponentsInChildren<UnityEngine.Collider>(true))
			bounds.Encapsulate(col.bounds);
		boundsLocalCenter = ItemOperated.InverseTransformPoint(bounds.center);
		extents = bounds.extents;
		return bounds;
	}

	public UnityEngine.Texture2D generateOrto(UnityEngine.Transform ItemOperated)
	{
		UnityEngine.Bounds bounds = getBounds(ItemOperated);
		cam.orthographic = true;
		// orthographicSize is half the view height, so the larger of the x and y extents is used;
		// these are world axes whatever way the camera faces.
		cam.orthographicSize = UnityEngine.Mathf.Max(bounds.extents.x, bounds.extents.y);
		// the camera backs off along its own forward by the z extent plus boundsZSize.
		cam.transform.position = bounds.center - cam.transform.forward * (bounds.extents.z + boundsZSize);
		cam.targetTexture = rTex;
		cam.Render();
		UnityEngine.RenderTexture.active = rTex;
		// each call makes a new Texture2D, while the RenderTexture is shared between calls.
		generatedTex = new UnityEngine.Texture2D(texturesize.x, texturesize.y);
		generatedTex.ReadPixels(new UnityEngine.Rect(0, 0, texturesize.x, texturesize.y), 0, 0);
		generatedTex.Apply();
		// the active render target is reset after the copy.
		UnityEngine.RenderTexture.active = null;
		return generatedTex;
	}

	public bool[,] CollisionGrid(UnityEngine.Texture2D setTex)
	{
		return null;
	}

	private void SetIconLayer(UnityEngine.Transform ItemOperated, int layer, System.Collections.Generic.List<UnityEngine.GameObject> changed, System.Collections.Generic.List<int> originalLayers)
	{
	}
}
