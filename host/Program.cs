// The host: plays the Unity player's part. It loads scene 0, runs a 0.02 s frame every 20 ms of real
// time, and reads standard input on its own thread: a button's name clicks it, Escape presses the back
// key. The end of input quits the game, so the time of leaving is saved.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        ConcurrentQueue<string> lines = new ConcurrentQueue<string>();
        bool ended = false;
        Thread reader = new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null) lines.Enqueue(line.Trim());
            ended = true;
        });
        reader.IsBackground = true;
        reader.Start();

        Engine.Start(0);
        Stopwatch clock = Stopwatch.StartNew();
        for (long frame = 1; !Engine.HasQuit; frame++)
        {
            // One line a frame, so a shop opened by one line has started before the next.
            if (lines.TryDequeue(out string typed))
            {
                if (typed == "Escape") Engine.PressKey(KeyCode.Escape);
                else if (typed.Length > 0 && !Engine.Click(typed)) Console.WriteLine("no such button: " + typed);
            }
            else if (ended)
            {
                Application.Quit();
                break;
            }
            Engine.RunFrame(0.02f);
            long wait = frame * 20 - clock.ElapsedMilliseconds;
            if (wait > 0) Thread.Sleep((int)wait);
        }
    }
}
