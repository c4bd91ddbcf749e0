using UnityEngine;

public class shotEffectBatch : MonoBehaviour
{
    public Transform effectHolder;
    [HideInInspector]
    public Vector3 start;
    [HideInInspector]
    public Vector3 end;

    public void fireShot()
    {
    }
}
