// The start: it does the engine's part. It loads scene 0, then reads one command a line until the
// input ends or the game quits (README.md lists the commands).
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Scenes.Start();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Host.Exec(line);
	}
}
