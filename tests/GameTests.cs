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
    public void CrashWithTheOrangeCarEndsTheRace()
    {
        Scenes.Load(1);
        Input.Press(KeyCode.Space);
        Run(150);
        Assert.Equal(2, Scenes.index);
    }
}
