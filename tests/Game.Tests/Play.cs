using System.Collections.Generic;
using System.IO;
using System.Linq;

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
