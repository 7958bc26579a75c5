/*
 * Starts the game as the engine would: registers the scenes, opens the splash scene, then turns
 * each typed line into the player's input until the input ends.
 */
using System;

Scenes.Register();
Commands.Open(0);
string line;
while ((line = Console.ReadLine()) != null)
	Commands.Run(line);
