/*
 * Moves its object toward target at speed units per second every frame, and never stops tracking
 * it.
 */
using UnityEngine;

public class MoveIntoTheScene : MonoBehaviour
{
    // Public fields
    public Transform target;
    public float speed;

    // Private methods
    private void Update()
    {
        var step = speed * Time.deltaTime;
        transform.position = Vector3.MoveTowards
            (transform.position, target.position, step);

    }
}
