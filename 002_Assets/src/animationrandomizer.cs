/*
 * Starts the default animation at a random point, so copies of the same object do not play in
 * step.
 */
using UnityEngine;

public class animationrandomizer : MonoBehaviour
{
    public Animation anim;
    public int random;
    void Start()
    {
        random = Random.Range(0, 100);
        anim.Play();
        // For example, a roll of 37 starts the clip 37% of the way through.
        anim[anim.clip.name].normalizedTime = random / 100f;
    }

    void LateUpdate()
    {

    }
}
