// The start: builds the scene, runs the game in real time and takes typed commands from standard
// input, printing a status line after each. PlayerPrefs are saved at the end, as on quit.
using System;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		string prefs = "playerprefs.txt", server = "http://127.0.0.1:8080/";
		for (int i = 0; i + 1 < args.Length; i++)
		{
			if (args[i] == "--prefs")
			{
				prefs = args[++i];
			}
			else if (args[i] == "--server")
			{
				server = args[++i].EndsWith("/") ? args[i] : args[i] + "/";
			}
		}
		Engine.RealTime = true;
		Engine.SetPrefsPath(prefs);
		Engine.Start("Main", () => Scene.Build(server));
		Engine.Frame();
		Console.WriteLine(Play.Status());
		string line;
		while ((line = Console.ReadLine()) != null && Play.Command(line))
		{
			Console.WriteLine(Play.Status());
		}
		PlayerPrefs.Save();
	}
}
