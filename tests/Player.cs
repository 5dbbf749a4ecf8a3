using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example from scratch and types commands as a player would.</summary>
public abstract class Player
{
	/// <summary>From the main menu to the monster vehicles' menu.</summary>
	protected static readonly string[] VehicleMenu = { "Main_Menu PlayClick", "CarSelection3Types MonsterSelection", "wait 1.1" };

	protected static void Start(params (string key, int value)[] prefs)
	{
		Engine.Reset();
		Store.AnswerPaid(false);
		CarMovingScript.carUnlockFlag = new bool[5] { true, false, false, false, false };
		foreach (var p in prefs) PlayerPrefs.SetInt(p.key, p.value);
		Scenes.Start();
	}

	/// <summary>Types the commands and returns what came back.</summary>
	protected static string Type(params string[] commands)
	{
		var output = new StringWriter();
		var console = Console.Out;
		Console.SetOut(output);
		try
		{
			foreach (var c in commands) Host.Exec(c);
		}
		finally { Console.SetOut(console); }
		return output.ToString();
	}

	/// <summary>From the main menu to level n (from 0) with car 0, then the commands.</summary>
	protected static string Level(int n, params string[] commands)
	{
		Type(VehicleMenu);
		Type("LevelLockManager startLevel " + n, "wait 1");
		return Type(commands);
	}

	/// <summary>The lines of what came back, trimmed: an object that show lists is one of them.</summary>
	protected static string[] Lines(string output)
	{
		return Array.ConvertAll(output.Split('\n'), l => l.Trim());
	}

	protected static int Pref(string key) { return PlayerPrefs.GetInt(key); }
}
