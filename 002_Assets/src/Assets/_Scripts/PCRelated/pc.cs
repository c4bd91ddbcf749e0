#define USECOMPUTER

using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Events;

public class pc : MonoBehaviour {
    //public info
    public Transitioner transition;
    public Image bg;
    public Text txt;
    public GameObject PC;
    public fadeinorout fade;
    public bool apartmentpc;
    public bool islocked;
    public AudioSource onoffsound;
    public apartmentreceiverscript aptreceiver;

    public int unlocked = 0;
    public int currententry;
    private Inventory3D inv;
    public GameObject dialog;
    public GameObject mainWindow;
    public LootUI Loot;
    public container Cont;
    public List<triggers> triggerlist;
    private PlayerShootScript shootScript;
    private CameraPivot camPivot;

    private Keybind cancelBind;
    private bool computerAccessed = false;

    [System.Serializable]
    public struct Trigger
    {
        public string note;
        public UnityEvent assign;
    }
    [System.Serializable]
    public struct triggers
    {
        public string levelflavor;
        public string filepath;
        public Sprite spritetouse;
        public bool blocked;
        public Trigger[] trigger;
    }

    // Use this for initialization
    void Start () {
        cancelBind = KeybindManager.instance.loadNamedBind("Cancel");
        shootScript = FindObjectOfType<PlayerShootScript>();
        camPivot = FindObjectOfType<CameraPivot>();
        inv = FindObjectOfType<Inventory3D>();
        mainWindow.SetActive(true);
        transition.id = MonoBehaviourHelper.UniqueID(gameObject, "PC");
        transition.onlyMode = true;
        transition.assignbool = false;
        fade.assignbool = false;

        dialog.SetActive(false);
        mainWindow.SetActive(islocked);
    }

    // Update is called once per frame
    void Update()
    {
        if (bg.color.a == 0 && transition.valuetoset == true)
        {
            fade.assignbool = true;
        }

        //Hard coded path for Ashes 
        if (Application.loadedLevelName == "ashes" && transition.valuetoset == true && PC.transform.GetChild(2).GetComponent<fadeinorout>().iconSelect == true)
        {
            Loot.addItem("Dy2", 1);
            PC.transform.GetChild(2).GetComponent<fadeinorout>().iconSelect = false;
        }

        if (mainWindow.activeSelf)
        {
            if (Input.GetKeyDown(cancelBind.Key))
            {
                CloseComputer();
            }
        }

#if USECOMPUTER
        if (transition.valuetoset == true && apartmentpc == false)
        {
            inv = FindObjectOfType<Inventory3D>();
            updatelist();
        }
        if (PC.activeSelf &&
            PC.transform.GetChild(6).GetComponent<Transitioner>().valuetoset == true &&
            Input.GetKeyDown(cancelBind.Key))
        {
            PC.transform.GetChild(6).GetComponent<Transitioner>().onlyMode = false;
            PC.transform.GetChild(6).GetComponent<Transitioner>().valuetoset = false;
        }
#else
        transition.valuetoset = false;
#endif
    }

    public void OpenComputer()
    {
        UnityEngine.Cursor.lockState = CursorLockMode.None;
        UnityEngine.Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
        camPivot.CursorLocked = false;

        shootScript.cantShoot(PC);
        bg.color = new Color(0.3f, 0.3f, 0.3f, 0.419f);
        transition.valuetoset = true;
        dialog.SetActive(true);
        mainWindow.SetActive(islocked);

        currententry = unlocked;
        updatelist();
    }

    public void CloseComputer()
    {
        UnityEngine.Cursor.lockState = CursorLockMode.Locked;
        camPivot.CursorLocked = true;

        transition.valuetoset = false;
        fade.assignbool = false;
        shootScript.resetAllowShoot();
    }

    public void updatelist()
    {
        if ((unlocked < triggerlist.Count - 1) && triggerlist[unlocked].levelflavor != "") //the unlocked < count-1 prevents adding the final command twice.
        {
            Debug.Log("Trying to buy something " + triggerlist[unlocked].levelflavor);

            if (aptreceiver != null)
            {
                aptreceiver.Buy(unlocked);
            }

            bool ownsNextEntry = inv.HasItem(triggerlist[unlocked+1 == triggerlist.Count?unlocked : unlocked + 1].levelflavor);
            if (ownsNextEntry)
            {
                unlocked += 1;

                if (!islocked)
                {
                    StartLevel();//auto level start
                }
            }
        }
    }

    public void nextinlist()
    {
        if (currententry < unlocked)
        {
            currententry = currententry + 1;
        }
        UpdateSelection();
    }
    public void previnlist()
    {
        if (currententry > 0)
        {
            currententry = currententry - 1;
        }
        UpdateSelection();
    }

    private void UpdateSelection()
    {
        if (currententry == unlocked && islocked == true)
        {
            dialog.SetActive(false);
        }
        else
        {
            dialog.SetActive(true);
            Transform entryImage = mainWindow.transform.GetChild(0);
            Transform levelButton = mainWindow.transform.GetChild(1);
            
            entryImage.GetComponent<Image>().sprite = triggerlist[currententry].spritetouse;
            levelButton.GetChild(1).GetComponent<Text>().text = "http://EsorSim.sys/" + triggerlist[currententry].levelflavor;
        }
    }
    public void StartLevel()
    {
        if (islocked)
        {
#if USECOMPUTER
            string entry = triggerlist[unlocked + 1 == triggerlist.Count ? unlocked : unlocked + 1].levelflavor;
            inv.AddItem(entry, entry, 0.1f, "takenotekeywords", 0.5f);
            inv.Inventory[entry][3] = triggerlist[unlocked + 1 == triggerlist.Count ? unlocked : unlocked + 1].filepath;
            inv.Inventory[entry][4] = triggerlist[unlocked + 1 == triggerlist.Count ? unlocked : unlocked + 1].spritetouse;
#endif
        }
        else
        if (Application.CanStreamedLevelBeLoaded(triggerlist[currententry].filepath))
        {
            //Levelcrossplayerstoring does its job here.
            if (this.GetComponent<Levelcrossplayerstoring>()) { this.GetComponent<Levelcrossplayerstoring>().playerstoring(); }
            StateManagerV2.instance.RequestStateSave(true);
            Application.LoadLevel(triggerlist[currententry].filepath);
            Destroy(inv.gameObject);
        }
    }

    public void startLoot()
    {
        string entry = triggerlist[unlocked].levelflavor;
        if (!inv.HasItem(entry))
        {
            Loot.addItem(entry, 1);
        }
    }

    void CloseWindow()
    {
        mainWindow.SetActive(false);
    }
}
