using UnityEngine;
using UnityEngine.UI;

public class BuildDate : MonoBehaviour
{
    Text textDisplay;
    string textValue;
    Transform playerTransform { get { return null; } }
    Transform camTransform { get { return null; } }
    void Start()
    {
    }

    void Update()
    {

    }
}
