/*
 * Awake stores this component in the static instance; setFiringLayer has an empty body.
 */
using UnityEngine;

public class subcutaneous : MonoBehaviour
{
    public static subcutaneous instance;

    void Awake()
    {
        instance = this;
    }

    public void setFiringLayer()
    {
    }
}
