// The start: `dotnet run --project example [--no-activity] [--data FOLDER] [--screen WxH]`, then one
// tap a line on standard input; after each line one second of frames runs.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        string data = Path.Combine(AppContext.BaseDirectory, "data");
        bool activity = true;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--no-activity")
            {
                activity = false;
            }
            else if (args[i] == "--data")
            {
                data = args[++i];
            }
            else if (args[i] == "--screen")
            {
                string[] size = args[++i].Split('x');
                Screen.SetResolution(int.Parse(size[0]), int.Parse(size[1]), true);
            }
        }
        FarmScenes.start(activity ? new MainActivity(data) : null);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            FarmScenes.tap(line);
            Host.runFrames(1);
        }
    }
}
