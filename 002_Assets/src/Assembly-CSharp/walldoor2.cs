/*
 * Holds only one static flag, markovMenu, shared across all code.
 */
using UnityEngine;

public class walldoor2 : MonoBehaviour
{
    public static bool markovMenu;
}
