/// <summary>
/// UI grid cell that builds one sprite from each of its two textures at Start, each covering the
/// whole texture with a centred pivot, and shows the default one.
/// </summary>
public class InventoryCell : UnityEngine.MonoBehaviour
{
	public int y;

	public int x;

	public UnityEngine.Texture2D defaultTexture;

	public UnityEngine.Texture2D altTexture;

	private UnityEngine.Sprite sprite;

	private UnityEngine.Sprite altSprite;

	private UnityEngine.UI.Image cellimage;

	private void Start()
	{
		cellimage = GetComponent<UnityEngine.UI.Image>();
		sprite = UnityEngine.Sprite.Create(defaultTexture, new UnityEngine.Rect(0, 0, defaultTexture.width, defaultTexture.height), new UnityEngine.Vector2(0.5f, 0.5f));
		altSprite = UnityEngine.Sprite.Create(altTexture, new UnityEngine.Rect(0, 0, altTexture.width, altTexture.height), new UnityEngine.Vector2(0.5f, 0.5f));
		cellimage.sprite = sprite;
	}
}
