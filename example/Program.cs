// The start: does the host's part of the game. Loads Main, then plays the commands typed on
// standard input, one a line, until the input ends or the game quits.
using System;
using UnityEngine;

var host = new Example.Host(Console.Out);
string line;
while (!Application.hasQuit && (line = Console.ReadLine()) != null) host.Run(line);
if (!Application.hasQuit) Application.Quit();
