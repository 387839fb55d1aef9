using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The scenes as the example builds them, run by the stand-in's frame step; one class, so one at a time.
public class GameTests
{
    private static void Run(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            Scenes.Frame();
        }
    }

    [Fact]
    public void BlueCarRunsLapsOfItsOuterLane()
    {
        Scenes.Load(1);
        var blue = Scenes.blue;
        Scenes.orange.transform.position = new(1000, 0, 0); // out of the way, so no crash ends the lap
        var reached = new List<int> { 0 };
        for (int frame = 1; frame < 1000 && reached.Count < 10; frame++)
        {
            Run(1);
            // Speed is checked to within 0.0005 after each frame: at frame 1 it must be 2.001, and
            // at frame 500 it must be 2.5.
            Assert.Equal(2 + 0.001 * frame, blue.speed, 0.0005);
            Assert.Same(blue.waypointsOut[blue.waypointIndex].transform, blue.target);
            if (reached[^1] != blue.waypointIndex)
            {
                reached.Add(blue.waypointIndex);
            }
        }
        // Ten changes of index in a row make a whole lap of 8 waypoints plus two more, which shows
        // the index wraps from 7 back to 0.
        Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 6, 7, 0, 1 }, reached);
    }

    [Fact]
    public void SpaceSwapsTheBlueCarsLane()
    {
        Scenes.Load(1);
        var blue = Scenes.blue;
        Run(1);
        foreach (var lane in new[] { blue.waypointsIn, blue.waypointsOut })
        {
            Input.Press(KeyCode.Space);
            Run(1);
            Assert.Same(lane[1].transform, blue.target);
            Assert.Same(lane, blue.waypoints);
        }
    }

    [Fact]
    public void OrangeCarSwapsLanesAfterThreeToSixSeconds()
    {
        Scenes.Load(1);
        var orange = Scenes.orange;
        // 149 frames of 0.02 s are 2.98 s, before the earliest swap; the 301 frames in all are
        // 6.02 s, past the latest.
        Run(149);
        Assert.Same(orange.waypointsIn, orange.waypoints);
        Run(152);
        Assert.Same(orange.waypointsOut, orange.waypoints);
    }

    [Fact]
    public void OnlyACrashWithTheOrangeCarEndsTheRace()
    {
        Scenes.Load(1);
        Scenes.blue.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = Scenes.blue.waypointsIn[0] });
        Run(1);
        Assert.Equal(1, Scenes.index);
        Input.Press(KeyCode.Space);
        Run(150);
        Assert.Equal(2, Scenes.index);
    }

    [Fact]
    public void ScoreGainsAHundredASecond()
    {
        Time.deltaTime = 0.005f; // 200 frames a second
        Scenes.Load(1);
        Run(10);
        Time.deltaTime = 0.02f;
        // 10 frames of 0.005 s are 0.05 s, so 5 points; the next 10 frames of 0.02 s are 0.2 s, so
        // 20 points.
        Assert.Equal("Score : 5", Scenes.text.text);
        Scenes.Load(1);
        Run(10);
        Assert.Equal("Score : 20", Scenes.text.text);
        Assert.Equal(20, Game.score);
    }

    [Fact]
    public void PlayAndTryAgainLoadAFreshRace()
    {
        Scenes.Load(0);
        foreach (var scene in new[] { 0, 2 })
        {
            Assert.Equal(scene, Scenes.index);
            Scenes.Click();
            Run(2);
            Assert.Equal((1, "Score : 2"), (Scenes.index, Scenes.text.text));
            Input.Press(KeyCode.Space);
            Run(150);
        }
    }
}
