using UnityEngine;

public class PenetratorTravel : MonoBehaviour
{
    public Vector3 travelPosition;
    public Vector3 startPosition;
    private float timer = 0;
    public float distance; //The distance between the object's start position and the target position, used to scale the travel speed

    //a spike handed out again by the pool flies from its new start
    private void OnEnable()
    {
        timer = 0;
    }

    private void FixedUpdate()
    {
        // Squaring eases in; Lerp clamps at 1, so the spike rests on the target once timer passes
        // 1.
        this.transform.position = Vector3.Lerp(startPosition, travelPosition, timer*timer);
        this.transform.rotation = Quaternion.LookRotation(travelPosition - startPosition);
        // Grows 0.075 * distance per second; distance 10 arrives in about 1.33 s, distance 20 in
        // about 0.67 s.
        timer += 0.0015f * (distance) * Time.fixedDeltaTime * 50f;
    }
}
