/*
 * Keeps this mesh on the camera's position and rotation every physics step while its renderer is
 * enabled, and fades the material float "_Mask" from 0 up to maximum. Start resets the mask and
 * arms the fade. Once the cap is reached, the fade stops and the first trigger noted "faded" is
 * invoked. Calling beginfadeinto again restarts the fade from zero.
 */
using UnityEngine;
using UnityEngine.Events;

public class LOWDISTANCEHACKSKY : MonoBehaviour
{
    public MeshRenderer thismesh;
    public Vector3 original;

    public bool fadeforspecial = false;
    public float fadespeed = 10f;

    public Trigger[] Triggers;

    public Transform player
    {
        get
        {
            return PlayerMovement.INSTANCE.transform;
        }
    }
    /// <summary>
    /// Each read runs a scene-wide FindObjectOfType and returns whichever Camera it finds first;
    /// FixedUpdate reads it twice per step.
    /// </summary>
    public Camera cam
    {
        get
        {
            return FindObjectOfType<Camera>();
        }
    }

    public float maximum = 0.7f;
    void Start()
    {
        beginfadeinto();
    }
    public void beginfadeinto()
    {
        fadeforspecial = true;
        thismesh.material.SetFloat("_Mask", 0f);
    }
    private void FixedUpdate()
    {
        if (thismesh.enabled == true)
        {
            transform.rotation = cam.transform.rotation;
            transform.position =cam.transform.position;
            if (fadeforspecial == true)
            {
                // alpha is kept unclamped so the test below still fires when a step overshoots.
                // For example, with fadespeed 10 and a 0.02 s step the mask goes 0.2, 0.4, 0.6,
                // 0.8, so the fade finishes on the fourth step.
                float alpha = thismesh.material.GetFloat("_Mask") + Time.deltaTime * fadespeed;
                 thismesh.material.SetFloat("_Mask", Mathf.Clamp(alpha,0f,maximum));
              
                if (alpha >= maximum)
                {
                    fadeforspecial = false;
                    alpha = maximum;
                    thismesh.material.SetFloat("_Mask", Mathf.Clamp(alpha, 0f, maximum));
                    // Only the first trigger noted "faded" fires because of the break.
                    foreach (Trigger trigger in Triggers)
                    {
                        if (trigger.note == "faded")
                        {
                            trigger.assign?.Invoke();
                            print(trigger.note + "invoked");
                            break;
                        }

                    }
                }
            }
        }
    }
    [System.Serializable]
    public struct Trigger
    {
        public string note;
        public UnityEvent assign;
    }
}
