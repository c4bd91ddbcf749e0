/*
 * Holds a string id and three bools, onlyMode, assignbool and valuetoset, and has no logic.
 */
using UnityEngine;

public class Transitioner : MonoBehaviour
{
    public string id;
    public bool onlyMode;
    public bool assignbool;
    public bool valuetoset;
}
