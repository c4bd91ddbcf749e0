/*
 * Every frame, shows the text's original content with the player position and the main camera's
 * Euler angles added on a new line.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuildDate : MonoBehaviour
{
    Text textDisplay;
    string textValue;
    Transform playerTransform { get { return GameplaySystem.playerTransform; } }
    Transform camTransform { get { return Camera.main.transform; } }
    void Start()
    {
        textDisplay = GetComponent<Text>();
        textValue = textDisplay.text;
    }

    void Update()
    {
        textDisplay.text = textValue + "\n" + playerTransform.position + " " + camTransform.eulerAngles;
    }
}
