// Plays the game the way a person does: taps, holds, drags, keys, tilt and typing, frame by frame,
// and describes what the screen shows. Used by the start (Program) and the tests.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Play
{
	/// <summary>Runs the game for the given seconds of game time (60 frames a second).</summary>
	public static void Wait(float seconds)
	{
		for (int i = 0; i < Math.Max(1, (int)Math.Round(seconds * 60)); i++)
		{
			Engine.Frame();
		}
	}

	/// <summary>Presses and releases the mouse over the named active object; false if none is on screen.</summary>
	public static bool Tap(string name)
	{
		GameObject o = GameObject.Find(name);
		if (o == null)
		{
			return false;
		}
		Input.mousePosition = UnityEngine.Camera.main.WorldToScreenPoint(o.transform.position);
		Input.mouseHeld = true;
		Engine.Frame();
		Input.mouseHeld = false;
		Engine.Frame();
		return true;
	}

	/// <summary>Puts the mouse at x, y world units from the camera's centre, held or not, for one frame.</summary>
	public static void Mouse(float x, float y, bool held)
	{
		Input.mousePosition = new Vector3(Screen.width / 2f + x * Screen.height / 10f, Screen.height / 2f + y * Screen.height / 10f, 0);
		Input.mouseHeld = held;
		Engine.Frame();
	}

	public static void Key(KeyCode key, float seconds)
	{
		Input.keysHeld.Add(key);
		Wait(seconds);
		Input.keysHeld.Remove(key);
	}

	public static void Type(string text)
	{
		GUI.typed = text;
		Engine.Frame();
	}

	/// <summary>Runs one typed command; false for quit.</summary>
	public static bool Command(string line)
	{
		string[] w = line.Trim().Split(' ', 2);
		string arg = w.Length > 1 ? w[1].Trim() : "";
		float[] n = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(s => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0).ToArray();
		switch (w[0])
		{
			case "quit":
				return false;
			case "tap":
				if (!Tap(arg))
				{
					Console.WriteLine("no active object named " + arg);
				}
				break;
			case "press":
			case "move":
				Mouse(n.ElementAtOrDefault(0), n.ElementAtOrDefault(1), true);
				break;
			case "release":
				Mouse(0, 0, false);
				break;
			case "key":
				string[] k = arg.Split(' ');
				Key(k[0] == "left" ? KeyCode.LeftArrow : KeyCode.RightArrow, n.ElementAtOrDefault(1));
				break;
			case "tilt":
				Input.acceleration = new Vector3(n.ElementAtOrDefault(0), 0, 0);
				Engine.Frame();
				break;
			case "type":
				Type(arg);
				break;
			case "wait":
				Wait(n.ElementAtOrDefault(0));
				break;
			case "":
				return true;
			default:
				Console.WriteLine("commands: tap NAME | press X Y | move X Y | release | key left|right S | tilt X | type TEXT | wait S | quit");
				break;
		}
		return true;
	}

	/// <summary>One line: game time, the player, the texts on screen, the energy, the GUI strings and what is shown.</summary>
	public static string Status()
	{
		Main m = Scene.Main;
		GameObject p = Scene.Player;
		string texts = string.Join(" ", new[] { ("distance", m.FallDistance), ("coins", m.coinScoreText), ("multiplier", m.coinScoreMultiplierText), ("best", m.HighScore) }
			.Where(t => t.Item2.activeInHierarchy).Select(t => t.Item1 + " " + t.Item2.GetComponent<Text>().text));
		return string.Format(CultureInfo.InvariantCulture, "t={0:0.00} player ({1:0.00}, {2:0.00}){3} | {4} | energy {5:0} | gui [{6}] | camera: {7}{8} | player: {9} | trail: {10}",
			Time.time, p.transform.position.x, p.transform.position.y, p.GetComponent<ThisPlayer>().Dead ? " Dead" : "", texts,
			m.EnergyBar.GetComponent<EnergyBar>().Energy, string.Join(", ", Engine.GuiStrings), Shown(Scene.Camera), Customise(m), Shown(p), Shown(p.GetComponent<ThisPlayer>().Trails));
	}

	/// <summary>In the customise menu: the colour under the selector, its padlock, cost and the unlock button.</summary>
	static string Customise(Main m)
	{
		if (!m.CustomiseMenu.activeInHierarchy)
		{
			return "";
		}
		GameObject under = GameObject.Find("TrailMenu").transform.Cast<Transform>().Select(t => t.gameObject).FirstOrDefault(o => o.transform.localScale.x > 0.55f);
		if (under == null)
		{
			return " | customise: nothing under the selector";
		}
		return " | customise: " + under.GetComponent<TrailColour>().colour + (under.transform.Cast<Transform>().First().gameObject.activeSelf ? " padlock" : " open")
			+ " cost [" + m.AmountText.GetComponent<Text>().text + "] unlock " + (GameObject.Find("UnlockButton").GetComponent<Renderer>().material.color.a < 1 ? "dim" : "lit");
	}

	/// <summary>The names of the parent's active children.</summary>
	public static string Shown(GameObject parent)
	{
		List<string> names = new List<string>();
		foreach (Transform child in parent.transform)
		{
			if (child.gameObject.activeSelf)
			{
				names.Add(child.gameObject.name);
			}
		}
		return string.Join(" ", names);
	}
}
