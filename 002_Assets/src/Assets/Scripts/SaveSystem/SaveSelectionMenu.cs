using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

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
        public SaveNameAndButton(string sn, Button b, SaveSelectionMenu savesm)
        {
            saveName = sn;
            ssm = savesm;
            b.onClick.AddListener(pressedButton);
        }
        private void pressedButton()
        {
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

    }

    // Update is called once per frame
    void Update()
    {

    }

    // PUBLIC METHODS

    public void displayAllFiles(bool saving)
    {
    }

    public void toggleDeletionMode()
    {
    }

    // false means nothing happened
    public bool escapePressed()
    {
        return false;
    }

    private void saveButtonPressed(string savename)
    {
    }

    public void backButtonPressed()
    {
    }

    public void checkIfDeleteIsOn()
    {
    }

    private void newSaveButtonPressed()
    {
    }

    public void confirmNewSaveButtonPressed()
    {
    }

    public void cancelNewSaveButtonPressed()
    {
    }

    public void confirmLoadButtonPressed()
    {
    }

    public void cancelLoadButtonPressed()
    {
    }
    
    // PRIVATE METHODS

    private void clearContent()
    {
    }


    //if saving was on top of a save panel
    public void CloseOnRevive()
    {
    }
}
