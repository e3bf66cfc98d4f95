using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example host on a fresh save, as the program does, and records what it prints.</summary>
public abstract class HostTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    protected readonly StringWriter output = new StringWriter();

    protected HostTest()
    {
        PlayerPrefs.DeleteAll();
        Console.SetOut(output);
        Host.Start();
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Host.Execute(command);
        }
    }

    protected static GameObject Find(string name)
    {
        return Engine.objects.First(g => g.name == name);
    }

    protected static bool Shown(string name)
    {
        return Find(name).activeInHierarchy;
    }

    protected static string Scene
    {
        get { return Engine.scenes[Engine.loadedLevel]; }
    }
}
