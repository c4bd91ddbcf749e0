/*
 * Writes a weapon name and a count, space-separated, into an optional UI Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReloadAnimation : MonoBehaviour
{
    public Text magText;

    public void UpdateMagCount(string weaponName, int count)
    {
        if (magText) magText.text = weaponName + " " + count;
    }
}
