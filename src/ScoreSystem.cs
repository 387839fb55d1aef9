using UnityEngine;
using UnityEngine.UI;

public class ScoreSystem : MonoBehaviour
{
    [SerializeField] private Text txt;
    public int score;
    private int speed;

    private void Start()
    {
        score = 0;
        // Taken once from the first frame's delta and truncated to int; a delta under 0.01 gives
        // zero, so the score would stay at zero.
        speed = (int)(100 * Time.deltaTime);
    }

    void Update()
    {
        score += speed;
        txt.text = "Score : " + score.ToString();
    }
}
