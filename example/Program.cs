// The start: builds the scenes, loads MainMenu on a 1280x720 screen and reads commands, one a line,
// from standard input (see README.md). It ends on Application.Quit or at the end of input.
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Engine.SetScreen(1280, 720);
        Engine.LoadScene("MainMenu");
        Engine.Frame();
        Host host = new Host(Console.Out);
        string line;
        while ((line = Console.ReadLine()) != null && host.Execute(line)) { }
    }
}
