/*
 * Moves its object toward a target set from outside, in one of two modes. MoveToTarget goes at a
 * steady speed and stops exactly on the target. MoveToTargetAndStay eases in, covering a fraction
 * of the remaining gap each frame. Both modes share one target, so the latest call retargets any
 * move already running.
 */
using UnityEngine;

public class Move : MonoBehaviour
{
    // Private fields
    Transform   target;

    // Public fields
    public float speed;
    bool move;
    bool moveAndStay;

    // Private methods
    private void Update()
    {
        if (move)
        {
            var step = speed * Time.deltaTime;
            transform.position = Vector3.MoveTowards(transform.position, target.position, step);

            if (transform.position == target.position)
            {
                move = false;
            }
        }

        if (moveAndStay)
        {
            var step = speed * Time.deltaTime;
            // Here step is a Lerp fraction and not a distance. With speed 2 at 50 fps, t is 0.04,
            // so each frame covers 4% of the remaining gap. Unity's Vector3 == compares
            // approximately, which lets this stop.
            transform.position = Vector3.Lerp(transform.position, target.position, step);

            if (transform.position == target.position)
            {
                moveAndStay = false;
            }
        }
    }

    // Public methods
    public void MoveToTarget(Transform target)
    {
        move = true;
        this.target = target;
    }

    public void MoveToTargetAndStay(Transform target)
    {
        moveAndStay = true;
        this.target = target;

    }

}
