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
	}
}
