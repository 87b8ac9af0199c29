/*
 * Moves this object toward each path point in turn at moveRate scaled by the point's rate
 * modifier, optionally holding at points marked to stop. Update dispatches on pathPhase: Moving
 * calls MoveAlongPath, which hands off to ArriveAtDestination once within the point's stop
 * distance; Holding counts timeInPhase up to the point's wait. ContinuePath steps pathIndex in the
 * current direction and ReachEndOfPath applies the loop style when it runs off either end.
 */
using UnityEngine;

public class SimplePathFollow : MonoBehaviour
{
    public enum PathPhase { Moving, Holding, Ended }
    public enum PathLoopStyle { NoLoop, LoopBackToStart, PingPong }

    public PathPoint[] path;
    public int pathIndex;
    public bool goingForwards = true;
    public float timeInPhase;
    public PathPhase pathPhase;
    public PathLoopStyle loopStyle = PathLoopStyle.LoopBackToStart;
    public float moveRate = 5;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (pathPhase == PathPhase.Moving)
        {
            MoveAlongPath();
        }
        else if (pathPhase == PathPhase.Holding)
        {
            timeInPhase += Time.deltaTime;
            // Uses the current point's wait, since pathIndex still names the point just reached.
            if (timeInPhase >= path[pathIndex].waitDuration)
            {
                ContinuePath();
            }
        }
    }

    private void MoveAlongPath()
    {
        var tx = transform;
        PathPoint dest = path[pathIndex];
        Vector3 pos = dest.getPos();
        Vector3 currentPos = tx.position;

        // MoveTowards never overshoots, so with stopDistance 0 the object lands exactly on the
        // point. Example: moveRate 5, rateModifier 2, at 60 fps each step is at most 5*2/60, about
        // 0.17 units.
        currentPos = Vector3.MoveTowards(currentPos, pos, moveRate * dest.rateModifier * Time.deltaTime);

        tx.position = currentPos;

        // check to see if it's close enough to its destination
        if ((pos - currentPos).magnitude <= dest.stopDistance)
        {
            ArriveAtDestination();
        }
    }

    private void ArriveAtDestination()
    {
        var dest = path[pathIndex];
        if (dest.stopHere)
        {
            pathPhase = PathPhase.Holding;
            timeInPhase = 0;
        }
        else
        {
            ContinuePath();
        }
    }

    private void ContinuePath()
    {
        bool isDone = false;
        int nextIndex = pathIndex;

        if (goingForwards)
        {
            nextIndex++;
            isDone = nextIndex >= path.Length;
        }
        else
        {
            nextIndex--;
            isDone = nextIndex < 0;
        }

        if (isDone)
        {
            ReachEndOfPath();
        }
        else
        {
            pathIndex = nextIndex;
            pathPhase = PathPhase.Moving;
        }

        // Cleared on every step so a later hold starts counting from zero.
        timeInPhase = 0;
    }

    private void ReachEndOfPath()
    {
        if (loopStyle == PathLoopStyle.LoopBackToStart)
        {
            // Wraps to point 0 and moves straight there from the last point, matching the closing
            // gizmo line; the direction is left unchanged.
            pathIndex = 0;
            pathPhase = PathPhase.Moving;
            timeInPhase = 0;
        }
        else if (loopStyle == PathLoopStyle.PingPong)
        {
            // PingPong flips direction and steps again, so the end point is not revisited: with
            // four points it goes 0,1,2,3,2,1,0,1 and so on. A one-point path has no neighbour
            // to step to and stays on its point.
            goingForwards = !goingForwards;
            if (path.Length > 1)
            {
                ContinuePath();
            }
        }
        else if (loopStyle == PathLoopStyle.NoLoop)
        {
            pathPhase = PathPhase.Ended;
        }
    }


    void OnDrawGizmos()
    {
        if (path != null && path.Length > 0)
        {
            Gizmos.color = Color.green;
            for(int i=1; i<path.Length; i++)
            {
                Gizmos.DrawLine(path[i - 1].getPos(), path[i].getPos());
            }
            if (loopStyle == PathLoopStyle.LoopBackToStart)
            {
                Gizmos.DrawLine(path[path.Length - 1].getPos(), path[0].getPos());
            }

            // Links the object to the point it is heading for or holding at; pathIndex must be
            // within the array here.
            Gizmos.DrawLine(transform.position, path[pathIndex].getPos());
        }
    }
}
