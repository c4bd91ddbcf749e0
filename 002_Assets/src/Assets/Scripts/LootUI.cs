/*
 * Shows a container's or shop's items as a grid of clickable icons and moves items between it and
 * the player's Inventory3D. BeginLoot copies the container's items into DisplayedItems, blocks
 * camera control and shooting, and lays out the icons. Update closes the view after 0.5 s once the
 * player faces away or is more than 5 units off. Taking, buying and selling each end in a redraw
 * through DisplayItems, which restarts a coroutine that rebuilds the icon grid and the taken
 * occupancy table. closeContainer gives control back and clears onUi 0.1 s later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LootUI : MonoBehaviour
{
    public List<ItemInfo> DisplayedItems;

    public GameObject IconDisplay;
    ItemIcon displayIcon;
    /// <summary>
    /// A slot grid rebuilt by each layout pass; removeItem clears a slot by the coordinate that
    /// layout stored on the item.
    /// </summary>
    public bool[,] taken;
    bool moveon;
    List<UIIcon> icons = new List<UIIcon>();
    InventoryDropdown dropdownMenu;
    private Canvas canvas;
    public container currentContainer;
    private Transform currentContainerTransform;
    private Color baseContainerColor;
    public bool lootOn = false;
    CameraPivot camPivot;
    PlayerShootScript shootScript;
    ObjectHighlight highlightScript;
    Inventory3D inventory;
    float lootTimer;
    public bool onUi;
    public RectTransform mainBG;
    public Text containername;
    public bool isShop;
    public GameObject takeAll;
    public GameObject close;
    private HotSlots slots;
    Keybind rmbBind;
    [HideInInspector]
    public ItemInfo currentBuyItem;
    Transform playerTransform => PlayerMovement.INSTANCE.transform;
    // Start is called before the first frame update
    void Start()
    {
        camPivot = FindObjectOfType<CameraPivot>();
        shootScript = FindObjectOfType<PlayerShootScript>();
        highlightScript = FindObjectOfType<ObjectHighlight>();
        canvas = GetComponent<Canvas>();
        inventory = FindObjectOfType<Inventory3D>();
        rmbBind = KeybindManager.instance.loadNamedBind("Fire2");
        dropdownMenu = FindObjectOfType<InventoryDropdown>(true);
    }

    // Update is called once per frame
    void Update()
    {
        if (lootOn == true)
        {
            lootTimer += Time.deltaTime;
            // The 0.5 s grace lets the view open before the facing and distance checks can close
            // it.
            if (lootTimer > 0.5f)
            {
                Vector3 forward = Camera.main.transform.forward;
                forward.y = 0;
                Vector3 forwardTarget = currentContainerTransform.position - playerTransform.position;
                forwardTarget.y = 0;
                // Both vectors are flattened to the ground plane, so a negative dot means the
                // container is behind the camera's horizontal facing.
                float dot = Vector3.Dot(forwardTarget, forward);
                if (dot < 0 || Vector3.Distance(playerTransform.position, currentContainerTransform.position) > 5f)
                {
                    closeContainer();
                }
                else
                {
                    // While open, every GraphicRaycaster lets 3D objects block UI hits; with
                    // nothing open or highlighted they stop blocking. Both branches search the
                    // scene every frame.
                    TurnOffRaycast();
                    highlightScript.containerHighlight = currentContainer;
                }
            }
        }
        else if (lootOn == false && highlightScript.containerHighlight == null)
        {
            TurnOnRaycast();
        }
    }

    /// <summary>
    /// Non-shop containers also count the removal in itemsremoved; both kinds drop the item from
    /// the container and the display, then redraw.
    /// </summary>
    public void removeItem(ItemInfo item)
    {
        Vector2 coord = item.positioncoordinate;
        taken[(int)coord.x, (int)coord.y] = false;

        if (!isShop)
        {
            currentContainer.containedItems.Remove(item);
            currentContainer.itemsremoved++;
        }
        else
        {
            currentContainer.containedItems.Remove(item);
        }

        DisplayedItems.Remove(item);


        moveon = true;

        DisplayItems();
    }
    public void buyItem()
    {
        if (inventory.Money >= currentBuyItem.value)
        {
            inventory.Money -= currentBuyItem.value;
            currentContainer.buyback += currentBuyItem.value;
            // The loop runs over a copy because removeItem edits containedItems. Every entry equal
            // to currentBuyItem is removed, but the item is picked up once.
            ItemInfo[] localArray = currentContainer.containedItems.ToArray();
            foreach (ItemInfo item in localArray)
            {
                if (item == currentBuyItem)
                {
                    removeItem(item);
                }
            }
            inventory.pickupItem(currentBuyItem);
        }
    }
    public void sellItem(ItemInfo sellItem)
    {

        // buyback is what the container has taken from purchases, and selling spends it. After a
        // 30 purchase, an item worth 20 sells and leaves 10, while one worth 40 is refused.
        if (currentContainer.buyback >= sellItem.value)
        {
            inventory.Money += sellItem.value;
            currentContainer.containedItems.Add(sellItem);
            addItem(sellItem);
            DisplayItems();
            inventory.removeItem(sellItem);
            currentContainer.buyback -= sellItem.value;
        }
    }
    public void ClickedItem(ItemInfo item)
    {
        inventory.pickupItem(item);
        if (currentContainer.containtype == container.containtype3D.Locker)
        {
            // Guns taken from a Locker also give the player their altItem.
            if (item.GetComponent<item>().type == global::item.Type.gun)
            {
                item.gun g = item.GetComponent<item.gun>();
                if (g.altItem != null)
                {
                    inventory.pickupItem(g.altItem.GetComponent<ItemInfo>());
                }
            }
        }
        removeItem(item);
    }
    public void addItem(ItemInfo item)
    {
        DisplayedItems.Add(item);

    }
    /// <summary>
    /// This adds count copies of every master item with a matching name, to DisplayedItems only;
    /// the container is untouched and nothing is redrawn.
    /// </summary>
    public void addItem(string itemName, int count)
    {
        foreach (ItemInfo it in FindObjectOfType<MasterItems>().items)
            if (it.itemName == itemName)
                for (int i = 0; i < count; i++) addItem(it);
    }

    public void BeginLoot(container containing, Transform containerT, bool takeAllOn)
    {
        currentContainerTransform = containerT;
        currentContainer = containing;
        // An empty container gets the MasterItems np182 entry added to its own list, so the view
        // never opens empty.
        if (containing.containedItems.Count < 1)
        {
            containing.containedItems.Add(FindObjectOfType<MasterItems>().np182);
        }
        // DisplayedItems is a copy, so display-only changes do not touch the container list.
        DisplayedItems = new List<ItemInfo>(containing.containedItems);
        lootTimer = 0;
        lootOn = true;
        containername.text = containing.containername;
        camPivot.basecontroll = false;
        shootScript.cantShoot(gameObject);
        shootScript.canShoot = false;

        if (takeAllOn == true)
        {
            string text;
            switch (currentContainer.containtype)
            {
                case container.containtype3D.Locker:
                    text = "GRAB WEAPON";
                    break;
                case container.containtype3D.Fridge:
                        text = "GRAB FOODS";
                    break;
                case container.containtype3D.KeyBox:
                    text = "GRAB KEYS";
                    break;
                default:
                    text = "TAKE ALL";
                    break;
            }
            takeAll.GetComponentInChildren<Text>().text = text;
            takeAll.SetActive(true);
        }
        else
        {
            takeAll.SetActive(false);
        }

        close.GetComponentInChildren<Text>().text = "CLOSE " + currentContainer.containtype.ToString().ToUpper();

        DisplayItems();
    }

    public void Takeall()
    {
        // Iterates a copy because ClickedItem removes each item from containedItems.
        ItemInfo[] localArray = currentContainer.containedItems.ToArray();
        foreach (ItemInfo item in localArray)
        {
            ClickedItem(item);
        }





        closeContainer();
    }
    public void Takeall(container contain)
    {

    }

    public void closeContainer()
    {

        camPivot.basecontroll = true;
        shootScript.allowShoot(gameObject);
        // Shooting returns only if no other blocker remains.
        shootScript.canShoot = shootScript.shootBlockers.Count == 0;
        lootOn = false;
        highlightScript.containerHighlight = null;
        currentContainer = null;
        currentContainerTransform = null;
        if (dropdownMenu) inventory.hideDropdown();

        // onUi is cleared 0.1 s later through a string-named Invoke of boolOff.
        Invoke("boolOff", 0.1f);
    }
    void boolOff()
    {
        onUi = false;
    }

    public void DisplayItems()
    {
        mainBG.offsetMax = new Vector2(40f * DisplayedItems.Count, 0);

        // Stopping the previous coroutine keeps two layouts from interleaving; its icons are
        // already in the icons list, so the new run destroys them first.
        if (runningCoroutine != null)
        {
            StopCoroutine(runningCoroutine);
        }

        runningCoroutine = StartCoroutine(DisplayItemss());



    }
    public int lootwidth = 4;
    public void setSize(int width)
    {
        lootwidth = width;
        mainBG.offsetMax = new Vector2(40f * width, -20);
    }
    Coroutine runningCoroutine;
    RectTransform uicontent;
    IEnumerator DisplayItemss()
    {
        bool takenPosition;
        int count = icons.Count;
        int xn = 0;
        int yn = 0;

        for (int i = count - 1; i >= 0; i--)
        {
            icons[i].rawImage.texture = null;
            // Each icon's ItemIcon is released before its object is destroyed.
            ItemIcon.RemoveIcon(icons[i].itemicon, this);

            Destroy(icons[i].gameObject);
        }
        icons.Clear();
        count = DisplayedItems.Count;
        // Rows are count / lootwidth + 1, so 8 or 9 items at width 4 both give 3 rows.
        taken = new bool[lootwidth, count / lootwidth + 1];
        var iconSize = 40f;
        for (int i = 0; i < count; i++)
        {
            Color iconcolor = Color.white;
            GameObject iconObject;
            RawImage rawImage;
            RectTransform rectTransform;
            UIIcon uiicon;
            Text txt;

            ItemInfo item = DisplayedItems[i];
            iconObject = Instantiate(IconDisplay, transform);
            iconObject.SetActive(true);

            rawImage = iconObject.GetComponent<RawImage>();

            txt = iconObject.GetComponentInChildren<Text>();
            if (isShop == true)
            {
                txt.gameObject.SetActive(true);
                txt.text = "PRICE: " + item.value.ToString();
            }


            displayIcon = new ItemIcon(item.GetComponent<item>().capturePosition, rawImage, this);
            // The listener captures this item. Holding the "Fire2" bind opens the dropdown; a
            // plain click takes the item unless this is a shop.
            iconObject.GetComponent<Button>().onClick.AddListener(() => { if (rmbBind.held) inventory.dropdown(Input.mousePosition, item); else if (!isShop) ClickedItem(item); });

            rectTransform = iconObject.GetComponent<RectTransform>();

            takenPosition = true;

            // The scan moves right and wraps to the next row. Example: after an item at (3,0), the
            // next one finds that slot taken, moves to x 4, wraps, and lands at (0,1).
            while (takenPosition == true)
            {
                if (xn >= lootwidth)
                {
                    yn += 1;
                    xn = 0;


                }

                takenPosition = taken[xn, yn];
                if (takenPosition == true)
                {

                    xn += 1;
                }

            }
            taken[xn, yn] = true;
            item.positioncoordinate = new Vector2(xn, yn);

            txt.text = item.itemName;

            // x is 14 + 25 + 40·xn and y is −5 − 40·yn, so slot (1,2) sits at (79, −85).
            rectTransform.anchoredPosition = new Vector2(iconSize * 0.35f, -5) + new Vector2((xn * iconSize) + 25, -(yn * iconSize));

            uiicon = new UIIcon
            {
                gameObject = iconObject,
                itemicon = displayIcon,
                rawImage = rawImage,
                rectTransform = rectTransform,
                rawTxt = txt
            };

            icons.Add(uiicon);

            rawImage.color = iconcolor;
            // One icon is created per frame.
            yield return null;
        }




    }
    public void CursorEnter()
    {
        onUi = true;
    }
    public void CursorExit()
    {
        onUi = false;
    }
    public void CursorClick()
    {
        moveon = true;
        if (Input.GetMouseButtonDown(0))
        {
            Debug.Log("UI Clicked");
        }
    }

    private void TurnOffRaycast()
    {
        var raycasters = FindObjectsOfType<GraphicRaycaster>();
        foreach (var raycaster in raycasters)
        {
            raycaster.blockingObjects = GraphicRaycaster.BlockingObjects.ThreeD;
        }
    }
    private void TurnOnRaycast()
    {
        var raycasters = FindObjectsOfType<GraphicRaycaster>();
        foreach (var raycaster in raycasters)
        {
            raycaster.blockingObjects = GraphicRaycaster.BlockingObjects.None;
        }
    }
    /// <summary>
    /// Keeps the references the next layout pass needs to release each ItemIcon and destroy its
    /// object.
    /// </summary>
    private struct UIIcon
    {
        public GameObject gameObject;
        public ItemIcon itemicon;
        public RectTransform rectTransform;
        public RawImage rawImage;
        public Text rawTxt;
    }
}
