/*
 * Drives the player's camera pivot from the mouse, keeps the static instance set in Awake, and
 * holds renderer groups that other code switches, such as characterparts, which
 * PlayerController.HideUnseenPlayer turns off. unTrans returns appearance to firstPerson, and
 * UntransHMMM clears the animator's doTransformationAnim trigger.
 */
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

    //mouse look
    void Update()
    {
        if (basecontroll)
            transform.eulerAngles += new Vector3(-Input.GetAxis("Mouse Y"), Input.GetAxis("Mouse X"), 0);
        //the look hit: what the main camera's centre ray meets while the cursor is locked
        if (CursorLocked)
            Physics.Raycast(Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f)), out lHit);
    }

    public void unTrans(TransStyle style)
    {
        appearance = CamAppearance.firstPerson;
    }

    public void UntransHMMM()
    {
        animator.ResetTrigger("doTransformationAnim");
    }
}
