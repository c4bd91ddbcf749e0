using UnityEngine;

[RequireComponent(typeof(GunAttachment))]
public class ROFmodifier : MonoBehaviour
{
    public Shoot.FireMode[] FireModes;
    public GunAttachment attachment;
    public bool CancelSlide;
}
