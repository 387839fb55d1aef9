/*
 * Drives the player's car around one of two waypoint loops held by its WaypointSystem. Start puts
 * the car on the outer loop and aims it. Each frame it raises the speed, swaps loops on Space, and
 * within one unit of the target moves to the next waypoint and re-aims. Touching an object tagged
 * orange loads scene 2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Windows;

public class BlueCar : MonoBehaviour
{
    [SerializeField] private WaypointSystem waypointSystem;

    //UNITY METHODS
    private void Start()
    {
        // Starts on the outer lane.
        waypointSystem.waypoints = waypointSystem.waypointsOut;
        waypointSystem.ChangeDestination(1);
    }

    void Update()
    {
        // Speed grows 0.05 a second.
        waypointSystem.speed += 0.05f * Time.deltaTime;
        
        // enable a user to change the direction of the mouvement
        if (UnityEngine.Input.GetKeyDown(KeyCode.Space))
        {
            // The swap keeps waypointIndex, so the car heads for the waypoint with the same number
            // on the other loop, and that index must be valid in both arrays.
            if (waypointSystem.waypoints == waypointSystem.waypointsOut)
            {
                waypointSystem.waypoints = waypointSystem.waypointsIn;
                waypointSystem.ChangeDestination(1);
            }
            else
            {
                waypointSystem.waypoints = waypointSystem.waypointsOut;
                waypointSystem.ChangeDestination(1);
            }
        }
        
        if (Vector3.Distance(transform.position, waypointSystem.target.position) < 1)
        {
            waypointSystem.ChangeIndexOfWaypoints();
            waypointSystem.ChangeDestination(1);
        }
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        // collision wiith the orange car 
        if (other.gameObject.CompareTag("orange"))
        {
            // Loads the scene at build index 2, which replaces the current scene and ends this
            // run.
            SceneManager.LoadScene(2);
        }
    }
}
