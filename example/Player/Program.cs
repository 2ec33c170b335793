// The host program: does the engine's part of starting the game. It loads "Menu", then reads one
// command a line until the end of input or "quit". Options: --seed N seeds Random, --prefs FILE is
// where PlayerPrefs are kept (a file in the user's home folder when not given).
using System;
using System.IO;
using UnityEngine;

var seed = Environment.TickCount;
var prefs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".dungeon-player-prefs");
for (int i = 0; i + 1 < args.Length; i += 2)
{
    if (args[i] == "--seed")
        seed = int.Parse(args[i + 1]);
    else if (args[i] == "--prefs")
        prefs = args[i + 1];
}
Engine.Begin(seed, prefs);
Scenes.Register();
Application.LoadLevel("Menu");
Engine.Frame();
string line;
while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
    Commands.Do(line);
