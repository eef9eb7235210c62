// The start: loads scene 0 and reads a player's input as commands, one a line, running a frame after each.
using System;
using System.IO;
using UnityEngine;

static class Program
{
	static void Main(string[] args)
	{
		Shell.Start(args.Length > 0 ? args[0] : "save");
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) Shell.Execute(line);
	}
}
