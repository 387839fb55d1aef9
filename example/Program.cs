// Plays the Unity engine's part, as no scene files exist: builds the scenes, runs the frames, turns typed
// keys into input, reports the crash and loads the scenes. This is how the game is started.
using System;
using System.Collections.Concurrent;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    public static int index;
    public static WaypointSystem blue, orange;
    public static Text text;
    private static GameObject button;

    public static void Load(int sceneIndex)
    {
        Engine.Clear();
        SceneManager.asked = null;
        index = sceneIndex;
        button = new GameObject();
        if (index == 0)
        {
            button.AddComponent<ChangeScene>();
        }
        else if (index == 2)
        {
            button.AddComponent<TryAgain>();
        }
        else
        {
            blue = Car(1, 0);
            Engine.Set(blue.gameObject.AddComponent<BlueCar>(), "waypointSystem", blue);
            orange = Car(-1, 4);
            orange.gameObject.tag = "orange";
            Engine.Set(orange.gameObject.AddComponent<OrangeCar>(), "waypointSystem", orange);
            text = new GameObject().AddComponent<Text>();
            var score = text.gameObject.AddComponent<ScoreSystem>();
            Engine.Set(score, "txt", text);
            Engine.Set(new GameObject().AddComponent<Game>(), "scoreSystem", score);
        }
    }

    // Two lanes of 8 waypoints round the centre, counter-clockwise for 1: blue on outer 0, orange on inner 4.
    private static WaypointSystem Car(int direction, int waypointIndex)
    {
        var car = new GameObject().AddComponent<WaypointSystem>();
        car.waypointsOut = new GameObject[8];
        car.waypointsIn = new GameObject[8];
        for (int i = 0; i < 8; i++)
        {
            float a = direction * i * MathF.PI / 4;
            (car.waypointsOut[i] = new()).transform.position = new(5 * MathF.Cos(a), 5 * MathF.Sin(a), 0);
            (car.waypointsIn[i] = new()).transform.position = new(3 * MathF.Cos(a), 3 * MathF.Sin(a), 0);
        }
        car.waypointIndex = waypointIndex;
        car.transform.position = (direction == 1 ? car.waypointsOut : car.waypointsIn)[waypointIndex].transform.position;
        return car;
    }

    public static void Frame()
    {
        Engine.Step();
        // The cars are one unit across: closer, the engine's 2D physics reports the crash.
        if (index == 1 && Vector3.Distance(blue.transform.position, orange.transform.position) < 1)
        {
            blue.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = orange.gameObject });
        }
        if (SceneManager.asked is int next)
        {
            Load(next);
        }
    }

    // Enter: the click of the menu's Play or game over's Try again.
    public static void Click() => button.SendMessage(index == 0 ? "ChangeScenee" : "ChangeScene", 1);
}

public static class Program
{
    public static void Main()
    {
        var keys = new ConcurrentQueue<int>();
        var input = new Thread(() =>
        {
            for (int key; (key = Console.Read()) >= 0;)
            {
                keys.Enqueue(key);
            }
        }) { IsBackground = true };
        input.Start();
        Scenes.Load(0);
        for (int frame = 0, shown = -1; input.IsAlive || !keys.IsEmpty || Scenes.index == 1; frame++)
        {
            // One typed key a frame, so that a key typed after Enter reaches the scene Enter loads.
            keys.TryDequeue(out int key);
            if (key == ' ')
            {
                Input.Press(KeyCode.Space);
            }
            else if (key == '\n')
            {
                Scenes.Click();
            }
            if (Scenes.index != shown)
            {
                shown = Scenes.index;
                Console.WriteLine(shown == 0 ? "Menu: Enter plays" : shown == 1 ? "Race: Space changes lane" : $"Game over, Score : {Game.score}. Enter tries again");
            }
            Scenes.Frame();
            if (Scenes.index == 1 && frame % 25 == 0)
            {
                Console.WriteLine($"{Scenes.text.text}  blue: {Show(Scenes.blue)}  orange: {Show(Scenes.orange)}");
            }
            Thread.Sleep(20);
        }
        string Show(WaypointSystem car) => $"{(car.waypoints == car.waypointsOut ? "outer" : "inner")} ({car.transform.position.x:0.0}, {car.transform.position.y:0.0})";
    }
}
