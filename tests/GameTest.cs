using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays a new device (its own working directory, so nothing saved) and reads what the
/// game prints.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();
    readonly string home = Directory.GetCurrentDirectory();

    protected GameTest()
    {
        NewDevice();
        Console.SetOut(output);
    }

    protected static void NewDevice()
    {
        string folder = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        Directory.SetCurrentDirectory(folder);
    }

    /// <summary>
    /// Runs the example's commands and returns what they printed.
    /// </summary>
    protected string Run(params string[] commands)
    {
        int start = output.GetStringBuilder().Length;
        foreach (string command in commands)
        {
            ExampleHost.Execute(command);
        }
        return output.ToString().Substring(start);
    }

    protected static T Single<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectsOfType<T>().Single();
    }

    protected static bool Shown(string name)
    {
        return GameObject.Find(name).GetComponent<Renderer>().enabled;
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Directory.SetCurrentDirectory(home);
        Directory.Delete(Path.Combine(Path.GetTempPath(), "game-tests"), true);
    }
}
