/*
 * Offers a public Buy method that takes an entry number and changes nothing.
 */
using UnityEngine;

public class apartmentreceiverscript : MonoBehaviour
{
    public void Buy(int entry)
    {
    }
}
