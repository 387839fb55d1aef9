/*
 * Copies the ScoreSystem's score into a public static field every frame.
 */
using UnityEngine;

public class Game : MonoBehaviour
{
    [SerializeField]
    private ScoreSystem scoreSystem;
    public static int score;

    private void Update()
    {
        score = scoreSystem.score;
    }
}
