using UnityEngine;

public class animationrandomizer : MonoBehaviour
{
    public Animation anim;
    public int random;
    void Start()
    {

    }

    void LateUpdate()
    {

    }
}
