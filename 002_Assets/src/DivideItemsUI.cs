/*
 * Splits an ammo box in two. setDividedItem fills and shows the panel, and the slider picks how
 * many rounds go to a new copy. confirm spawns that copy into the inventory and hides the panel. A
 * click outside the panel also hides it, judged a frame later through the mouseOver flag.
 */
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
		attachedSlider = GetComponentInChildren<Slider>();
		inv = FindObjectOfType<Inventory3D>();
		highlightScript = FindObjectOfType<ObjectHighlight>();
		rectT = GetComponent<RectTransform>();
		// The references are found first and the panel is then hidden, so it waits inactive until
		// setDividedItem shows it.
		gameObject.SetActive(false);
	}

	private void Start()
	{
		onStart();
	}

	public void setDividedItem(ammobox box)
	{
		operatedAmmoBox = box;
		attachedSlider.minValue = 1;
		// The slider keeps at least one round on each side. With 10 rounds it spans 1 to 9 and
		// starts at 5; with 7 it starts at 3, because the halving is done on whole numbers.
		attachedSlider.maxValue = box.ammoAmount - 1;
		attachedSlider.value = box.ammoAmount / 2;
		// The slider is read at once so that toDivide and the label match the starting value
		// before any drag.
		onChangeAmount();
		gameObject.SetActive(true);
	}

	public void onChangeAmount()
	{
		toDivide = (int)attachedSlider.value;
		amountDisplay.text = toDivide.ToString();
	}

	public void CursorEnter()
	{
		mouseOver = true;
	}

	public void CursorExit()
	{
		mouseOver = false;
	}

	public void confirm()
	{
		// The copy is an Instantiate of the whole box object, so it carries the same components.
		// Its count is then set to the chosen amount, and that amount is taken off the source box.
		ammobox split = Instantiate(operatedAmmoBox.gameObject).GetComponent<ammobox>();
		split.ammoAmount = toDivide;
		operatedAmmoBox.ammoAmount -= toDivide;
		inv.pickupItem(split.GetComponent<ItemInfo>());
		cancel();
	}

	public void cancel()
	{
		operatedAmmoBox = null;
		gameObject.SetActive(false);
	}

	public void cancelOnClick()
	{
		StartCoroutine(cancelIE());
	}

	private IEnumerator cancelIE()
	{
		// Waits one frame, so mouseOver is read after the click rather than during it.
		yield return null;
		if (!mouseOver)
			cancel();
	}
}
