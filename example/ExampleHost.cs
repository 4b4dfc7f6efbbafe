using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Does the host's part: starts the engine on the entry scene and carries out one command a line.
/// </summary>
public static class ExampleHost
{
    public const string Usage =
        "commands: send OBJECT METHOD [ARG] | click OBJECT | gui N [TEXT] | pause | resume | wait SECONDS";

    private const int FramesAfterCommand = 2;

    /// <summary>
    /// Starts a clean engine as the Unity editor does (editor true) or as on the device.
    /// </summary>
    public static void Start(bool editor)
    {
        Engine.Reset();
        Application.isEditor = editor;
        ExampleScenes.Register();
        Application.LoadLevel(ExampleScenes.EntryScene);
        RunFrames();
    }

    /// <summary>
    /// Carries out the command, then runs a few frames; false when it is not understood.
    /// </summary>
    public static bool Execute(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, 4, StringSplitOptions.RemoveEmptyEntries);
        int number;
        float seconds;
        if (words.Length == 4 && words[0] == "send")
        {
            Engine.UnitySendMessage(words[1], words[2], words[3]);
        }
        else if (words.Length == 3 && words[0] == "send")
        {
            Engine.UnitySendMessage(words[1], words[2], string.Empty);
        }
        else if (words.Length == 2 && words[0] == "click")
        {
            if (!ExampleScenes.Click(words[1]))
            {
                Console.WriteLine("nothing to press: " + words[1]);
            }
        }
        else if (words.Length >= 2 && words[0] == "gui" && int.TryParse(words[1], out number))
        {
            Engine.PressControl(number, words.Length > 2 ? string.Join(" ", words, 2, words.Length - 2) : null);
        }
        else if (words.Length == 1 && (words[0] == "pause" || words[0] == "resume"))
        {
            Engine.SetApplicationPaused(words[0] == "pause");
        }
        else if (words.Length == 2 && words[0] == "wait" &&
            float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
        {
            Engine.Wait(seconds);
        }
        else
        {
            Console.WriteLine(Usage);
            return false;
        }
        RunFrames();
        return true;
    }

    private static void RunFrames()
    {
        for (int frame = 0; frame < FramesAfterCommand; frame++)
        {
            Engine.RunFrame();
        }
    }
}
