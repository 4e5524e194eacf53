using System;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

using Object = UnityEngine.Object;

/// <summary>
/// Plays the game in the console from the Forest: runs 0.02 s frames in real time, prints each
/// scene's name and the lines on the panel, and reads the player's choices. Ends at end of input, or
/// once a whole second passes with nothing waiting, no choice up, no scene loading and nothing moving.
/// </summary>
public static class Program
{
    const float FrameTime = 0.02f;

    public static void Main()
    {
        Scenes.Register();
        Application.LoadLevel("Forest");
        string scene = null;
        var shown = new string[0];
        var positions = new Vector3[0];
        float still = 0;
        while (still < 1)
        {
            Engine.Frame(FrameTime);
            Thread.Sleep(TimeSpan.FromSeconds(FrameTime));
            var buttons = Object.FindObjectsOfType<Button>();
            var texts = buttons.Select(b => b.gameObject.GetComponentInChildren<Text>().text).ToArray();
            var now = Object.FindObjectsOfType<Transform>().Select(t => t.position).ToArray();
            var idle = scene == Engine.Scene && !Engine.Waiting && buttons.Length < 2 && now.SequenceEqual(positions);
            still = idle ? still + FrameTime : 0;
            positions = now;

            if (scene != Engine.Scene)
            {
                scene = Engine.Scene;
                Console.WriteLine($"[{scene}]");
            }
            if (!texts.SequenceEqual(shown))
            {
                shown = texts;
                for (var i = 0; i < texts.Length; i++)
                {
                    Console.WriteLine(texts.Length == 1 ? texts[i] : $"  {i + 1}. {texts[i]}");
                }
            }
            if (!Engine.Waiting && buttons.Length > 1)
            {
                var choice = Choose(buttons.Length);
                if (choice == 0)
                {
                    return;
                }
                buttons[choice - 1].onClick.Invoke();
            }
        }
    }

    /// <summary>Reads a choice from 1 to count, asking again until one is given; 0 at end of input.</summary>
    static int Choose(int count)
    {
        Console.WriteLine($"Your choice (1-{count}):");
        while (true)
        {
            var answer = Console.ReadLine();
            if (answer == null)
            {
                return 0;
            }
            if (int.TryParse(answer, out var choice) && choice >= 1 && choice <= count)
            {
                return choice;
            }
            Console.WriteLine($"Please type a number from 1 to {count}:");
        }
    }
}
