/*
 * Keeps IsAirborne as the opposite of the last grounded value passed to setGroundParameters.
 */
using UnityEngine;

public class pastelscript : MonoBehaviour
{
    public bool IsAirborne;

    public void setGroundParameters(bool grounded)
    {
        IsAirborne = !grounded;
    }
}
