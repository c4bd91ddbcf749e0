/*
 * Data-only component, required alongside a GunAttachment, holding fire modes and a slide-cancel
 * flag.
 */
using UnityEngine;

[RequireComponent(typeof(GunAttachment))]
public class ROFmodifier : MonoBehaviour
{
    public Shoot.FireState[] FireModes;
    public GunAttachment attachment;
    public bool CancelSlide;
}
