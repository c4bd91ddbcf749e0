/*
 * Offers one public method, playerstoring, which takes no arguments and changes nothing.
 */
using UnityEngine;

public class Levelcrossplayerstoring : MonoBehaviour
{
    public void playerstoring()
    {
    }
}
