using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the example's scenes as the host does.
/// </summary>
internal static class Host
{
    /// <summary>
    /// Long enough for the scene's initialization and page 1's dialog.
    /// </summary>
    public const string UntilFirstPageCompletes = "wait 7";

    public static void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Assert.True(ExampleHost.Execute(command), command);
        }
    }

    public static void StartStory(bool editor = true, string wait = UntilFirstPageCompletes)
    {
        ExampleHost.Start(editor);
        Run("send Bridge StartScene Storytime", wait);
    }

    public static bool IsShown(string objectName)
    {
        return GameObject.Find(objectName) != null;
    }

    public static string TextOf(string objectName)
    {
        return GameObject.Find(objectName).GetComponent<UnityEngine.UI.Text>().text;
    }

    /// <summary>
    /// What the console got while the action ran.
    /// </summary>
    public static string Console(Action action)
    {
        TextWriter original = System.Console.Out;
        var captured = new StringWriter();
        System.Console.SetOut(captured);
        try
        {
            action();
        }
        finally
        {
            System.Console.SetOut(original);
        }
        return captured.ToString();
    }
}
