/*
 * Holds two public bools, assignbool and iconSelect, and runs no code.
 */
using UnityEngine;

public class fadeinorout : MonoBehaviour
{
    public bool assignbool;
    public bool iconSelect;
}
