// Shared by the tests: starts the scene that host/ builds with its own PlayerPrefs file, collects
// what the game and the stand-ins print, and serves the game's server replies on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest : IDisposable
{
	protected readonly List<string> printed = new List<string>();
	protected readonly string prefs = Path.GetTempFileName();
	protected HttpListener server;
	protected readonly List<string> requests = new List<string>();

	protected SceneTest()
	{
		Engine.RealTime = false;
		Engine.Output = line => { lock (printed) printed.Add(line); };
		Engine.SetPrefsPath(prefs);
	}

	protected GameObject Player { get { return Scene.Player; } }
	protected ThisPlayer This { get { return Scene.Player.GetComponent<ThisPlayer>(); } }

	/// <summary>Starts the game as a new process would: PlayerPrefs read from the file.</summary>
	protected void Launch(string url = "http://127.0.0.1:9/")
	{
		Engine.SetPrefsPath(prefs);
		Engine.Start("Main", () => Scene.Build(url));
		Engine.Frame();
	}

	/// <summary>Launches with the tutorial already dismissed (and the given PlayerPrefs lines) and taps TapToPlay.</summary>
	protected void StartRun(string savedPrefs = "", string url = "http://127.0.0.1:9/")
	{
		File.WriteAllText(prefs, "string\tHowToPlay\tno\n" + savedPrefs);
		Launch(url);
		Assert.True(Play.Tap("TapToPlay"));
	}

	protected static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}

	protected T Field<T>(object target, string name)
	{
		return (T)target.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(target);
	}

	/// <summary>A copy of a Block template, its top placed at y (the player falls onto its content 5 below).</summary>
	protected GameObject Place(string template, float y)
	{
		GameObject t = Field<GameObject>(Scene.Main.GetComponent<LevelGeneration>(), template);
		GameObject block = (GameObject)UnityEngine.Object.Instantiate(t);
		block.transform.position = new Vector3(0, y, 0);
		return block;
	}

	/// <summary>How many guard segments show.</summary>
	protected int Segments()
	{
		return This.Guard.GetComponent<PlayerGuard>().Segments.Count(s => s.activeSelf);
	}

	protected static GameObject Child(GameObject parent, string name)
	{
		return parent.transform.Cast<Transform>().Select(t => t.gameObject).FirstOrDefault(o => o.name == name);
	}

	/// <summary>A copy of one object inside a Block template (a wall, a pickup), centred at the player's x and y.</summary>
	protected GameObject PlaceAtPlayer(string template, string child, float below)
	{
		GameObject t = Field<GameObject>(Scene.Main.GetComponent<LevelGeneration>(), template);
		GameObject part = (GameObject)UnityEngine.Object.Instantiate(Child(t, child));
		part.transform.position = Player.transform.position - new Vector3(0, below, Player.transform.position.z);
		return part;
	}

	/// <summary>One blocker contact: a wall on the player for a few frames, then gone.</summary>
	protected void Hit()
	{
		GameObject wall = PlaceAtPlayer("Block0", "Blocker", 0);
		Play.Wait(0.05f);
		UnityEngine.Object.Destroy(wall);
		Engine.Frame();
	}

	/// <summary>Dies the game's way: the death zone dropped onto the player.</summary>
	protected void Die()
	{
		Scene.Main.DeathZone.transform.position = Player.transform.position;
		Assert.True(Until(() => This.Dead));
		Play.Wait(0.1f);
	}

	/// <summary>Serves the replies (file name to text, else "0") on a free port of 127.0.0.1; returns the address.</summary>
	protected string Serve(Dictionary<string, string> replies)
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		server = new HttpListener();
		server.Prefixes.Add("http://127.0.0.1:" + port + "/");
		server.Start();
		Task.Run(() =>
		{
			while (server.IsListening)
			{
				HttpListenerContext c;
				try { c = server.GetContext(); } catch { return; }
				string file = c.Request.Url.AbsolutePath.TrimStart('/');
				lock (requests) requests.Add(file);
				byte[] body = System.Text.Encoding.UTF8.GetBytes(replies.TryGetValue(file, out string r) ? r : "0");
				c.Response.OutputStream.Write(body, 0, body.Length);
				c.Response.Close();
			}
		});
		return "http://127.0.0.1:" + port + "/";
	}

	/// <summary>Whether Main has taken in all four announcement replies.</summary>
	protected bool Announced()
	{
		return printed.Contains("equaled1") && Field<bool>(Scene.Main, "showClickButton") && Field<string>(Scene.Main, "buttonURL") != "" && Field<string>(Scene.Main, "Message") != "";
	}

	/// <summary>Runs frames until the condition holds, at most the given seconds of real time.</summary>
	protected static bool Until(Func<bool> condition, double seconds = 5)
	{
		DateTime end = DateTime.Now.AddSeconds(seconds);
		while (!condition() && DateTime.Now < end)
		{
			Engine.Frame();
		}
		return condition();
	}

	public void Dispose()
	{
		server?.Close();
		File.Delete(prefs);
		Assert.DoesNotContain(printed.ToList(), line => line.Contains("Exception"));
	}
}
