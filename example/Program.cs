using System;
using UnityEngine;

/// <summary>
/// Runs the story as the Unity editor does, or with --android as on the device, reading commands
/// from standard input and printing the screen after each.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        ExampleHost.Start(Array.IndexOf(args, "--android") < 0);
        Console.WriteLine(Engine.Render());

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0)
            {
                continue;
            }
            Console.WriteLine("> " + line);
            if (ExampleHost.Execute(line))
            {
                Console.WriteLine(Engine.Render());
            }
        }
    }
}
