using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Android;
using Peldeto;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the app on the stand-in device as a user does: by what the screen shows.</summary>
static class Phone
{
    public static readonly string SampleAssets = Path.Combine(AppContext.BaseDirectory, "Assets");

    public static string NewFolder()
    {
        var dir = Path.Combine(Path.GetTempPath(), "peldeto-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    public static void Start(string assets = null, string data = null)
    {
        // The main menu keeps its asset listing for the process; a new start may bring other assets.
        typeof(MainMenuActivity).GetField("files", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        Device.Start(assets ?? SampleAssets, data ?? NewFolder());
    }

    public static string Screen { get { return Device.Screen(); } }

    public static bool Shows(string activity)
    {
        return Screen.StartsWith("== " + activity + " ==");
    }

    static int Item(string text)
    {
        var match = Regex.Matches(Screen, @"^\[(\d+)\] (.*)$", RegexOptions.Multiline).Cast<Match>().FirstOrDefault(m => m.Groups[2].Value == text);
        Assert.True(match != null, "no item '" + text + "' on\n" + Screen);
        return int.Parse(match.Groups[1].Value);
    }

    public static void Tap(string text)
    {
        Device.Tap(Item(text));
    }

    /// <summary>Types into the empty entry, then taps Next to show the answer.</summary>
    public static void Answer(string text)
    {
        Device.Type(Item(""), text);
        Tap("Next >>");
    }

    public static void OpenCourseMenu()
    {
        Tap("French");
        Tap("Next >>");
        Tap("Next >>");
        Tap("Next >>");
        Tap("Skip");
    }

    public static void OpenSection(int n)
    {
        OpenCourseMenu();
        Tap("Section " + n);
    }

    public static void ThroughWords()
    {
        OpenSection(1);
        Tap("Next >>");
        for (int i = 0; i < 3; i++)
            Tap("Next >>");
    }

    /// <summary>Answers each question and moves on; the test asks the words last first.</summary>
    public static void AnswerAll(params string[] answers)
    {
        foreach (var answer in answers)
        {
            Answer(answer);
            Tap("Next >>");
        }
    }
}
