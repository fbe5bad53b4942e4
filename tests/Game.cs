// Test helper: starts the game as the example does, on the activity stand-in with a data folder that
// the test writes (or with no activity), captures what it prints, and sends the example's taps.
using System;
using System.IO;
using System.Reflection;
using System.Text.Json.Nodes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
    private static StringWriter output;

    public static string folder { get; private set; }

    /// <summary>
    /// The stand-in's data set, changed by edit (files by name without .json; removing one makes
    /// that call fail), then written to a new folder.
    /// </summary>
    public static void start(Action<JsonObject> edit = null, bool activity = true)
    {
        reset();
        var data = new JsonObject();
        foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "data")))
        {
            data[Path.GetFileNameWithoutExtension(file)] = JsonNode.Parse(File.ReadAllText(file));
        }
        edit?.Invoke(data);
        folder = Directory.CreateTempSubdirectory().FullName;
        foreach (var file in data)
        {
            write(file.Key, file.Value.ToJsonString());
        }
        FarmScenes.start(activity ? new MainActivity(folder) : null);
    }

    /// <summary>
    /// A new start of the player: no objects, settings or game singletons.
    /// </summary>
    public static void reset()
    {
        Host.reset();
        if (folder != null)
        {
            Directory.Delete(folder, true);
            folder = null;
        }
        foreach (Type type in typeof(FarmControl).Assembly.GetTypes())
        {
            type.GetField("instance", BindingFlags.Static | BindingFlags.NonPublic)?.SetValue(null, null);
        }
        output = new StringWriter();
        Console.SetOut(output);
    }

    public static JsonNode land(JsonObject data, int index) => data["getListLandNew"]["landList"][index];

    public static void write(string file, string json) => File.WriteAllText(Path.Combine(folder, file + ".json"), json);

    public static void run(float seconds) => Host.runFrames(seconds);

    /// <summary>
    /// What the game printed since the last call.
    /// </summary>
    public static string log()
    {
        string text = output.ToString();
        output.GetStringBuilder().Clear();
        return text;
    }

    public static void tap(string line) => FarmScenes.tap(line);

    public static GameObject obj(string path) => FarmScenes.find(path);

    public static T get<T>(string path) => obj(path).GetComponent<T>();

    public static string text(string path) => get<Text>(path).text;

    public static bool shown(string path) => obj(path).activeInHierarchy;

    public static string sprite(string path) => get<SpriteRenderer>(path).sprite.name;

    public static LandEntity landData(int position) => obj("Form_land").GetComponent<FarmControl>().landObjList[position].GetComponent<LandDataControl>().getMyLandEntity;

    public static float alpha(string path) => get<CanvasGroup>(path).alpha;
}
