using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

// Drives the host in process, as a person at its prompt would, on a fresh save folder.
static class Play
{
	public static readonly List<string> Lines = new List<string>();
	public static string SaveDir;

	public static void Start(string saveDir = null)
	{
		SaveDir = saveDir ?? Path.Combine(Path.GetTempPath(), "game-test-" + Path.GetRandomFileName());
		Lines.Clear();
		Shell.Output = Lines.Add;
		Shell.Start(SaveDir);
	}

	/// <summary>A new save through the first run, in English, with the main menu up.</summary>
	public static void FirstRun()
	{
		Start();
		Run("tap MENU_MANAGER.SELECT_ENG_", "tap MENU_MANAGER.CONTINUE", "wait 1");
	}

	/// <summary>A new save through the first run with the taxi bought and the keys given (int, float or
	/// string), after resetting the game's statics that a scene-1 test may have left set.</summary>
	public static void GameSave(params (string key, object value)[] save)
	{
		GAME_MANAGER.START_RACE_FROM_MENU = GAME_MANAGER.RESTORE_RACE = GAME_MANAGER.IN_RACE = GAME_MANAGER.IN_MISSION = false;
		TRAFFIC_MANAGER.TRAFFIC_MODE = false;
		MENU_MANAGER.LOADING_LEVEL = 0;
		RCC_CarControllerV3.SPEED = 0;
		FirstRun();
		ES2.Save(1, "CAR1");
		foreach (var (key, value) in save)
			if (value is float f) ES2.Save(f, key); else if (value is string s) ES2.Save(s, key); else ES2.Save((int)value, key);
	}

	/// <summary>That save, then PLAY from the main menu: scene 1, on the farm.</summary>
	public static void Game(params (string key, object value)[] save)
	{
		GameSave(save);
		Assert.Contains("scene 1", Run("tap MENU_MANAGER.PLAY_BUTTON", "wait 1"));
	}

	/// <summary>Runs commands and returns what they printed.</summary>
	public static List<string> Run(params string[] commands)
	{
		int first = Lines.Count;
		foreach (string c in commands) Shell.Execute(c);
		return Lines.Skip(first).ToList();
	}

	/// <summary>What `show WHAT` prints after the " = ".</summary>
	public static string Show(string what)
	{
		string line = Run("show " + what).Last();
		return line.Substring(line.IndexOf(" = ") + 3);
	}
}
