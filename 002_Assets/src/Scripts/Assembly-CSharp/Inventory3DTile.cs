/// <summary>
/// one visible inventory cell. It forwards cursor events to Inventory3D with its own grid position
/// and shows the cell's state as an emissive colour set through a property block. Every state
/// method goes through colorSet, which fades from the colour shown now to the new one.
/// Inventory3D.LateUpdate advances that fade each frame by calling changeColor(true).
/// </summary>
public class Inventory3DTile : UnityEngine.MonoBehaviour
{
	public UnityEngine.Vector2Int tilePosition;

	public Inventory3D inventory;

	[UnityEngine.ColorUsageAttribute(true, true)]
	public UnityEngine.Color EmptyColor;

	[UnityEngine.ColorUsageAttribute(true, true)]
	public UnityEngine.Color takenColor;

	[UnityEngine.ColorUsageAttribute(true, true)]
	public UnityEngine.Color unavailableColor;

	[UnityEngine.ColorUsageAttribute(true, true)]
	public UnityEngine.Color availableColor;

	[UnityEngine.ColorUsageAttribute(true, true)]
	public UnityEngine.Color switchableColor;

	[UnityEngine.ColorUsageAttribute(true, true)]
	public UnityEngine.Color hoverColor;

	private UnityEngine.Material TileMaterial;

	private UnityEngine.Color setColor;

	private UnityEngine.Color prevColor;

	private UnityEngine.Color lerpColor;

	[UnityEngine.HideInInspector]
	public ObjectHighlight highlightScript;

	[UnityEngine.HideInInspector]
	public InventoryDropdown dropdown;

	public UnityEngine.MaterialPropertyBlock properties;

	private UnityEngine.Renderer tileRenderer;

	public float colorChangeTimer;

	private void Start()
	{
		onStart();
	}

	public void onStart()
	{
		tileRenderer = GetComponent<UnityEngine.Renderer>();
		properties = new UnityEngine.MaterialPropertyBlock();
		setStartColor();
	}

	public void changeColor(bool animate)
	{
		// an animated fade takes an eighth of a second, since the timer rises by deltaTime times 8
		// up to 1; after a sixteenth of a second it is at 0.5, halfway between the colours.
		colorChangeTimer = animate ? UnityEngine.Mathf.Min(colorChangeTimer + UnityEngine.Time.deltaTime * 8f, 1f) : 1f;
		lerpColor = UnityEngine.Color.Lerp(prevColor, setColor, colorChangeTimer);
		properties.SetColor("_EmissiveColor", lerpColor);
		tileRenderer.SetPropertyBlock(properties);
	}

	private void setStartColor(bool instant = true)
	{
		// the base colour is taken when the inventory's own data for this cell holds an item, and
		// empty otherwise.
		colorSet(inventory.tiles[tilePosition.x, tilePosition.y].item != null ? takenColor : EmptyColor, instant);
	}

	public void onHover()
	{
		colorSet(hoverColor);
	}

	public void onAvailable()
	{
		colorSet(availableColor);
	}

	public void onStopHover()
	{
		setStartColor(false);
	}

	public void onPlace()
	{
		colorSet(takenColor);
	}

	public void onTaken()
	{
		colorSet(unavailableColor);
	}

	public void onHighlight()
	{
		colorSet(hoverColor, false);
	}

	public void onCanSwitch()
	{
		colorSet(switchableColor);
	}

	public void onSwitchTaken()
	{
		colorSet(switchableColor, false);
	}

	private void colorSet(UnityEngine.Color colorTo, bool instant = true)
	{
		// the fade starts from lerpColor, so a change in the middle of a fade starts from the
		// colour on screen.
		prevColor = lerpColor;
		setColor = colorTo;
		colorChangeTimer = 0f;
		// instant passes animate as false, which sets the timer to 1 and shows the target at once;
		// onStopHover, onHighlight and onSwitchTaken fade instead.
		changeColor(!instant);
	}

	public void onCursorEnter()
	{
		inventory.onHighlightGrid(tilePosition, false);
	}

	public void onCursorExit()
	{
		inventory.clear();
	}

	public void onDrag()
	{
		// a drag can pick an item up but never places one.
		inventory.clickedGrid(tilePosition, true);
	}

	public void onClick()
	{
		inventory.clickedGrid(tilePosition);
	}
}
