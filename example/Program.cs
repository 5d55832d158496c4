using System;
using UnityEngine;

/// <summary>
/// Plays the engine's part: builds the scene, runs a frame, then one command a line from standard
/// input until it ends or the game quits, printing what the screen shows after each.
/// </summary>
public static class Program {
    static void Main() {
        Scene scene = Scene.Build();
        Engine.RunFrame();
        scene.PrintScreen();
        string line;
        while (!Application.quitCalled && (line = Console.ReadLine()) != null) {
            if (Console.IsInputRedirected) {
                Console.WriteLine("> " + line);
            }
            scene.Run(line);
            scene.PrintScreen();
        }
    }
}
