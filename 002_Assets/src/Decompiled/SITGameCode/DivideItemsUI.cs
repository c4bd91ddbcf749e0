using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DivideItemsUI : MonoBehaviour
{
	private ammobox operatedAmmoBox;

	private Slider attachedSlider;

	public Text amountDisplay;

	private int toDivide;

	private Inventory3D inv;

	private ObjectHighlight highlightScript;

	public bool mouseOver;

	private RectTransform rectT;

	private void onStart()
	{
	}

	private void Start()
	{
	}

	public void setDividedItem(ammobox box)
	{
	}

	public void onChangeAmount()
	{
	}

	public void CursorEnter()
	{
	}

	public void CursorExit()
	{
	}

	public void confirm()
	{
	}

	public void cancel()
	{
	}

	public void cancelOnClick()
	{
	}

	private IEnumerator cancelIE()
	{
		yield break;
	}
}
