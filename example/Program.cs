// The start: the host's part. Unity would create the scene's object, set its inspector fields and
// run the player loop; this does that, relays each typed line to the engine stand-in's input
// (tap X Y, type TEXT, wait SECONDS, back) and then prints the game state and what the screen shows.
using System;
using UnityEngine;

var game = new GameObject("maingame").AddComponent<maingame>();
game.liveweb = false;
Engine.Wait(1f);
Show();
string line;
while (!Engine.Quit && (line = Console.ReadLine()) != null)
{
    string[] words = line.Trim().Split(' ', 2);
    string rest = words.Length > 1 ? words[1] : "";
    switch (words[0])
    {
        case "tap":
            string[] xy = rest.Split(' ');
            Engine.Tap(float.Parse(xy[0]), float.Parse(xy[1]));
            Engine.Wait(0.5f);
            break;
        case "type":
            Engine.Type(rest);
            Engine.Frame();
            break;
        case "wait":
            Engine.Wait(float.Parse(rest));
            break;
        case "back":
            Engine.Key(KeyCode.Escape);
            break;
        default:
            Console.WriteLine("tap X Y | type TEXT | wait SECONDS | back");
            continue;
    }
    Show();
}

void Show()
{
    Console.WriteLine("gamestate " + game.gamestate + (Engine.Quit ? " (quit)" : ""));
    foreach (Shown shown in Engine.Showing())
    {
        Console.WriteLine("  " + shown);
    }
}
