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
	}

	public void onStart()
	{
	}

	public void changeColor(bool animate)
	{
	}

	private void setStartColor(bool instant = true)
	{
	}

	public void onHover()
	{
	}

	public void onAvailable()
	{
	}

	public void onStopHover()
	{
	}

	public void onPlace()
	{
	}

	public void onTaken()
	{
	}

	public void onHighlight()
	{
	}

	public void onCanSwitch()
	{
	}

	public void onSwitchTaken()
	{
	}

	private void colorSet(UnityEngine.Color colorTo, bool instant = true)
	{
	}

	public void onCursorEnter()
	{
	}

	public void onCursorExit()
	{
	}

	public void onDrag()
	{
	}

	public void onClick()
	{
	}
}
