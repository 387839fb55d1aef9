/*
 * Moves its object toward target each frame at speed units per second. It holds both loops, the
 * active loop, the index into it, and the speed that the car scripts change.
 * ChangeIndexOfWaypoints steps and wraps the index, and ChangeDestination then reads the new
 * target and turns toward it.
 */
using UnityEngine;

public class WaypointSystem : MonoBehaviour
{
    [SerializeField] public GameObject[] waypointsOut;
    [SerializeField] public GameObject[] waypointsIn;
    
    public GameObject[] waypoints;
    
    [SerializeField] public int waypointIndex;
    private float step;
    public float speed = 2f;
    
    public Transform target;
    
    
    //UNITY METHODS
    private void Start()
    {
        waypoints = waypointsOut;
        // Reads waypointIndex as set in the Inspector, so that value must lie within waypointsOut.
        target = waypoints[waypointIndex].transform;
    }

    private void Update()
    {
        var step = speed * Time.deltaTime;
        // MoveTowards stops at the target and does not overshoot, even when step exceeds the
        // remaining distance.
        transform.position = Vector3.MoveTowards(transform.position, target.position, step);
    }
    
    
    //CUSTOM METHODS
    public void ChangeDestination(int direction)
    {
        target = waypoints[waypointIndex].transform;

        // Signed toward the target, so either sign turns the car to face it; any other value
        // sets the target without rotating.
        float angleZ = direction * Vector3.SignedAngle(transform.up, target.position - transform.position, Vector3.forward);

        if (direction == 1)
        {
            transform.Rotate(Vector3.forward, angleZ);
        }
            
        else if (direction == -1)
        {
            transform.Rotate(Vector3.forward, -angleZ);
        }
    }
    
    public void ChangeIndexOfWaypoints()
    {
        waypointIndex += 1;
        // With four waypoints, index 3 becomes 4, equals Length, and resets to 0.
        if (waypointIndex == waypoints.Length)
        {
            waypointIndex = 0;
        }
    }
}
