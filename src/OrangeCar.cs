/*
 * Drives the computer's car, starting on the inner loop, and follows waypoints as the player's car
 * does. Its ChangeDestination calls pass -1, which turns the car the same way +1 does. When no
 * ChangeRoad is waiting, Update starts one, and it switches the car to the other loop after a
 * random delay.
 */
using System.Collections;
using UnityEngine;

public class OrangeCar : MonoBehaviour
{
    [SerializeField] private WaypointSystem waypointSystem;
    [SerializeField] private int x;
    /// <summary>
    /// Set when ChangeRoad starts and cleared after its switch, so only one coroutine waits at a
    /// time.
    /// </summary>
    [SerializeField] private bool coroutineRunning;
    
    //UNITY METHODS
    private void Start()
    {
        coroutineRunning = false;
        waypointSystem.waypoints = waypointSystem.waypointsIn;
        waypointSystem.ChangeDestination(-1);
    }

    void Update()
    {
        if (!coroutineRunning)
        {
            StartCoroutine(ChangeRoad());
        }
        
        waypointSystem.speed += 0.05f * Time.deltaTime;
        
        if (Vector3.Distance(transform.position, waypointSystem.target.position) < 1)
        {
            waypointSystem.ChangeIndexOfWaypoints();
            waypointSystem.ChangeDestination(-1);
        }
    }
    
    //Coroutine
    IEnumerator ChangeRoad()
    {
        coroutineRunning = true;
        // The integer overload of Range excludes its upper bound, so the delay is 3, 4, 5 or 6
        // seconds.
        x = UnityEngine.Random.Range(3, 7);
        yield return new WaitForSeconds(x);
        
        if (waypointSystem.waypoints == waypointSystem.waypointsIn)
        {
            waypointSystem.waypoints = waypointSystem.waypointsOut;
            waypointSystem.ChangeDestination(-1);
        }
        else
        {
            waypointSystem.waypoints = waypointSystem.waypointsIn;
            waypointSystem.ChangeDestination(-1);
        }
        coroutineRunning = false;
    }
}
