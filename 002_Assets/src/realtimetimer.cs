/*
 * Counts elapsed time into minutes and seconds shown as two-digit text. Time is multiplied by the
 * TimeController's timescale when scaled time is enabled in settings. OnEnable may switch the
 * display to other text objects, depending on the last character of the quest manager's input
 * record.
 */
using UnityEngine;

using UnityEngine.UI;
public class realtimetimer : MonoBehaviour
{
    public Text minutes;
    public Text seconds;
    public float secondtimer;
    public int minutetimer;
    public questmanagerTUTORIAL qm;
    public int triggertocall;
    private float multiplier;


    void Start()
    {
        multiplier = (GameplaySystem.settingsSystem.useScaledTime)? FindObjectOfType<SystemLauncher>().gameModeObject.GetComponentInChildren<TimeController>().timescaleSetting:1f;
    }
    // Update is called once per frame
    void Update()
    {
        secondtimer += Time.deltaTime*multiplier;
        // A single subtraction keeps the overflow, e.g. 60.3 becomes 0.3 and adds a minute.
        if (secondtimer >= 60)
        {
            secondtimer -= 60;
            minutetimer++;
        }
        // Pads to two digits and shows negatives as 0, e.g. 7 → "07" and 12 → "12".
        minutes.text = (minutetimer <= 9) ? "0" + ((minutetimer >= 0) ? minutetimer : 0) : ((minutetimer >= 0) ? minutetimer : 0).ToString();
        // Seconds are truncated before display, e.g. 5.7 → "05".
        seconds.text = ((secondtimer < 10) ? "0" + ((secondtimer >= 0) ? (int)secondtimer : 0) : ((secondtimer >= 0) ? ((int)secondtimer).ToString() : "0"));

    }
    private void OnEnable()
    {
        // The last character is compared by its character code with triggertocall.
        if(qm!=null&&qm.inputRecord != "" && qm.inputRecord[qm.inputRecord.Length - 1] >= triggertocall)
            {   
                
                // A code of 4 or less picks the "Speed…" objects, otherwise the "SpeedRun…" ones;
                // a code of 5 or less then hides this object, otherwise "SpeedRunOffScreen".
                minutes = GameObject.Find((qm.inputRecord[qm.inputRecord.Length - 1] <= 4) ? "SpeedMinutes ChangeForRel" : "SpeedRunMinutes").GetComponent<Text>();
                seconds = GameObject.Find((qm.inputRecord[qm.inputRecord.Length - 1] <= 4) ? "SpeedSeconds ChangeForRelay" : "SpeedRunSeconds").GetComponent<Text>();
                ((qm.inputRecord[qm.inputRecord.Length - 1] <= 5) ? gameObject : GameObject.Find("SpeedRunOffScreen")).SetActive(false);
            }
        }
}
