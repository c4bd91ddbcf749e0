using UnityEngine;

public class CameraPivot : MonoBehaviour
{
    public enum TransStyle { Third }

    public static CameraPivot instance;
    public static Renderer coat;

    public Camera Cam;
    public Camera fakeCam;
    public Animator animator;
    public CamAppearance appearance;
    public bool CursorLocked;
    public bool basecontroll = true;
    public Vector3 lookPoint;
    public RaycastHit lHit;
    public System.Action<Transform> finishTransform;

    [HideInInspector]
    public Renderer[] arms, characterparts, hideElements, rotationhideparts, rotatehideparts, cpMarieSpecificArms;
    [HideInInspector]
    public GameObject[] cpMarieSpecificCoat;

    void Awake()
    {
        instance = this;
    }

    public void unTrans(TransStyle style)
    {
    }

    public void UntransHMMM()
    {
    }
}
