/*
 * akimboCounter stores bullets minus spent; for example, 12 and 3 leave 9 in akimboBullets.
 */
using UnityEngine;

public class RMBScript : MonoBehaviour
{
    public static RMBScript instance;
    public int akimboBullets;

    void Awake()
    {
        instance = this;
    }

    public void akimboCounter(int bullets, int spent)
    {
        akimboBullets = bullets - spent;
    }
}
