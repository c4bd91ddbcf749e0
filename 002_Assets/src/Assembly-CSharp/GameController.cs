/*
 * Holds scene-wide references set in the inspector. Each Awake overwrites the static instance, so
 * the last GameController to wake is the one other code reaches.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
    public static GameController instance;

    public squadAIController squadController;
    public TrespassControl tressControl;
    public Text pickupText;
    public RectTransform selectionBox;
    public Text selectionNameText;
    public GameObject effectHolder;

    void Awake()
    {
        instance = this;
    }
}
