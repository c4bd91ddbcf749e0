/*
 * Moves toward target at speed units per second. On reaching it, it invokes onReachedFinish once
 * and destroys its own GameObject.
 */
using UnityEngine;

public class PlayerGhost : MonoBehaviour
{
    public System.Action onReachedFinish;
    public Transform target;
    public float speed = 10;

    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, target.position, speed * Time.deltaTime);
        if (transform.position == target.position)
        {
            onReachedFinish?.Invoke();
            Destroy(gameObject);
        }
    }
}
