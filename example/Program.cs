// The start: plays the engine's part for the game. Reads one command a line from standard input
// and prints the screen after each; ends at the end of input or when the game quits.
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        var device = new Device();
        Console.WriteLine(Device.Screen());
        string line;
        while (!EngineLoop.quit && (line = Console.ReadLine()) != null)
            if (line.Trim().Length > 0) Console.WriteLine(device.Do(line));
    }
}
