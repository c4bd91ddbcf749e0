/*
 * Holds a TextMeshPro text field and a Button for one dialog log entry.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class dialogLogItem : MonoBehaviour
{
    public TextMeshProUGUI text;
    public Button button;
}
