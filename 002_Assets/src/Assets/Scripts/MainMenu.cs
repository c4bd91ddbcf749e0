/*
 * Holds a soundOn flag and a LoadingScreen reference that the inspector hides.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
    public bool soundOn;
    [HideInInspector]
    public LoadingScreen loadScreen;
}
