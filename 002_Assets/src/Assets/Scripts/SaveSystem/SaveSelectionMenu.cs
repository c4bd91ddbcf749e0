/*
 * Lists the `.sav` files in the persistent data path as cloned buttons, newest first, and routes a
 * press to saving, loading or deleting. In saving mode, a New Save button comes first, and
 * pressing an existing save opens the naming window prefilled with that name, so saving overwrites
 * the file. Deletion mode takes precedence and removes the file, then rebuilds the list. Loads go
 * straight to SaveHandler.LoadProcedure or, with confirmLoad, through a confirmation window.
 * waitingForPopupResolution tracks an open popup, so escape closes it before the menu.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.IO;
using System.Linq;

public class SaveSelectionMenu : MonoBehaviour
{


    // INSPECTOR VARIABLES
    public GameObject content;
    public GameObject buttonForCloning;
    public GameObject toggleDeleteButton;
    public GameObject confirmationWindow;
    public GameObject saveNamingWindow;
    public SaveHandler saveHandler;
    public bool confirmLoad;

    // PRIVATE CLASS
    class SaveNameAndButton
    {
        private string saveName;
        private SaveSelectionMenu ssm;
        /// <summary>
        /// Ties one button to one save name; the listener keeps the name so the shared handler
        /// knows which file was chosen.
        /// </summary>
        public SaveNameAndButton(string sn, Button b, SaveSelectionMenu savesm)
        {
            saveName = sn;
            ssm = savesm;
            b.onClick.AddListener(pressedButton);
        }
        private void pressedButton()
        {
            ssm.saveButtonPressed(saveName);
        }
    }
    // PRIVATE VARIABLES
    List<SaveNameAndButton> saveNamesAndButtons;
    bool inSavingMode;
    bool inDeletionMode;
    bool waitingForPopupResolution;
    bool possiblyChangingSaveName;
    string saveToLoadOrSave;
    InputField saveNamingInputField;
    public Text confirmationWindowText;
    public Text saveNamingWindowText;
    public TMP_Text toggleDeleteText;
    Image toggleDeleteImage;
    Color startingColorForToggleDeleteButton;

    char[] disallowedCharacters;

    void Awake()
    {
        saveNamesAndButtons = new List<SaveNameAndButton>();
        saveNamingInputField = saveNamingWindow.GetComponentInChildren<InputField>(true);
        toggleDeleteImage = toggleDeleteButton.GetComponent<Image>();
        startingColorForToggleDeleteButton = toggleDeleteImage.color;
        // confirmNewSaveButtonPressed refuses any name containing one of these characters, as well
        // as an empty name.
        disallowedCharacters = "\\/:*?\"<>|.".ToCharArray();
    }

    // Update is called once per frame
    void Update()
    {

    }

    // PUBLIC METHODS

    public void displayAllFiles(bool saving)
    {
        inSavingMode = saving;
        clearContent();
        if (saving)
            AddButton("New Save").onClick.AddListener(newSaveButtonPressed);
        // Ensures the folder exists, because GetFiles throws on a missing directory.
        Directory.CreateDirectory(Application.persistentDataPath);
        foreach (string file in Directory.GetFiles(Application.persistentDataPath, "*.sav").OrderByDescending(File.GetLastWriteTimeUtc))
        {
            string saveName = Path.GetFileNameWithoutExtension(file);
            saveNamesAndButtons.Add(new SaveNameAndButton(saveName, AddButton(saveName), this));
        }
    }

    public void toggleDeletionMode()
    {
        inDeletionMode = !inDeletionMode;
        toggleDeleteImage.color = inDeletionMode ? Color.red : startingColorForToggleDeleteButton;
        toggleDeleteText.text = inDeletionMode ? "Deleting" : "Delete";
    }

    // false means nothing happened
    public bool escapePressed()
    {
        // Closes both popups, whichever is open. Returns false only when no popup is open and the
        // menu is already inactive, leaving escape to the caller.
        if (waitingForPopupResolution)
        {
            cancelNewSaveButtonPressed();
            cancelLoadButtonPressed();
            return true;
        }
        if (!gameObject.activeSelf) return false;
        backButtonPressed();
        return true;
    }

    private void saveButtonPressed(string savename)
    {
        saveToLoadOrSave = savename;
        // Deletion is checked first, so it overrides both saving and loading.
        if (inDeletionMode)
        {
            File.Delete(Path.Combine(Application.persistentDataPath, savename + ".sav"));
            displayAllFiles(inSavingMode);
        }
        else if (inSavingMode)
        {
            newSaveButtonPressed();
            // Set after newSaveButtonPressed, which clears the field to empty.
            saveNamingInputField.text = savename;
        }
        else if (confirmLoad)
        {
            waitingForPopupResolution = true;
            confirmationWindow.SetActive(true);
            confirmationWindowText.text = "Load " + savename + "?";
        }
        else saveHandler.LoadProcedure(false, savename);
    }

    public void backButtonPressed()
    {
        checkIfDeleteIsOn();
        clearContent();
        gameObject.SetActive(false);
    }

    public void checkIfDeleteIsOn()
    {
        if (inDeletionMode) toggleDeletionMode();
    }

    private void newSaveButtonPressed()
    {
        waitingForPopupResolution = true;
        saveNamingWindow.SetActive(true);
        saveNamingInputField.text = "";
        saveNamingWindowText.text = "Name your save";
    }

    public void confirmNewSaveButtonPressed()
    {
        string saveName = saveNamingInputField.text;
        // Refuses an empty name or one with a disallowed character, keeping the window open with a
        // message.
        if (saveName.Length == 0 || saveName.IndexOfAny(disallowedCharacters) >= 0)
        {
            saveNamingWindowText.text = "That name is not allowed";
            return;
        }
        // The popup closes before saving, and the list is rebuilt afterwards even if SaveProcedure
        // refused.
        cancelNewSaveButtonPressed();
        saveHandler.SaveProcedure(false, saveName);
        displayAllFiles(true);
    }

    public void cancelNewSaveButtonPressed()
    {
        waitingForPopupResolution = false;
        saveNamingWindow.SetActive(false);
    }

    public void confirmLoadButtonPressed()
    {
        cancelLoadButtonPressed();
        saveHandler.LoadProcedure(false, saveToLoadOrSave);
    }

    public void cancelLoadButtonPressed()
    {
        waitingForPopupResolution = false;
        confirmationWindow.SetActive(false);
    }
    
    // PRIVATE METHODS

    private void clearContent()
    {
        foreach (Transform child in content.transform)
            if (child.gameObject != buttonForCloning) Destroy(child.gameObject);
        saveNamesAndButtons.Clear();
    }


    private Button AddButton(string label)
    {
        GameObject b = Instantiate(buttonForCloning, content.transform);
        // The template may be inactive, so each clone is activated explicitly.
        b.SetActive(true);
        b.GetComponentInChildren<Text>().text = label;
        return b.GetComponent<Button>();
    }

    //if saving was on top of a save panel
    public void CloseOnRevive()
    {
        backButtonPressed();
    }
}
