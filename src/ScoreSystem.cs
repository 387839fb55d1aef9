/*
 * Adds to a fractional points total every frame and shows its whole part as the score.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreSystem : MonoBehaviour
{
    [SerializeField] private Text txt;
    public int score;
    private float points;

    private void Start()
    {
        score = 0;
        // 100 points a second, whatever the frame rate.
        points = 0;
    }

    void Update()
    {
        points += 100 * Time.deltaTime;
        // The cast truncates, so after 1.234 seconds points is 123.4 and score is 123.
        score = (int)points;
        txt.text = "Score : " + score.ToString();
    }
}
