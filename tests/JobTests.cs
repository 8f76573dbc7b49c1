// One short test for each job of the game, played through the scene that host/ builds.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GooglePlayGames.Native;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test drives the game through the SceneTest helpers and checks one job by what is shown,
/// printed or saved in PlayerPrefs.
/// </summary>
public class JobTests : SceneTest
{
	[Fact]
	public void StartRunShowsTheTutorialUntilItIsCrossedOut()
	{
		Launch();
		// Before play the title text is expected right of x = 3; once the run starts and 1.5 s
		// pass, it is expected at exactly 0.
		Assert.True(Scene.Main.TheDropText.transform.position.x > 3);
		Assert.True(Shown("HowToPlay"));
		// The first tap leaves the tutorial up and the distance hidden; only the cross starts the
		// run and stores HowToPlay as "no".
		Play.Tap("TapToPlay");
		Assert.True(Shown("HowToPlay"));
		Assert.False(Shown("FallDistance"));
		Play.Tap("cross");
		Assert.False(Shown("HowToPlay"));
		Assert.True(Shown("FallDistance"));
		Assert.Equal("no", PlayerPrefs.GetString("HowToPlay"));
		Play.Wait(1.5f);
		Assert.Equal(0, Scene.Main.TheDropText.transform.position.x);

		// Save writes the in-memory prefs to the file, so HowToPlay = "no" is on disk before the
		// relaunch that is expected to skip the tutorial.
		PlayerPrefs.Save();
		Launch();
		Assert.False(Shown("HowToPlay"));
		Play.Tap("TapToPlay");
		Assert.True(Shown("FallDistance"));
	}

	[Fact]
	public void FallAndSteer()
	{
		StartRun();
		Play.Wait(2);
		float y = Player.transform.position.y;
		Assert.InRange(y, -9.5f, -7);
		// The camera is expected 2.8 units below the player, compared to one decimal place.
		Assert.Equal(y - 2.8f, Scene.Camera.transform.position.y, 1);
		// The distance shown is the drop below 2.94 times 3, rounded up: at y = -8 that is
		// ceil(10.94 * 3) = ceil(32.82) = 33.
		Assert.Equal(Mathf.Ceil((2.94f - y) * 3).ToString(), Scene.Main.FallDistance.GetComponent<Text>().text);

		// A tilt of 1 for one frame is expected to move the player 30.5 / 60 ≈ 0.508 units; the
		// tilt is cleared at once so it does not steer the next run.
		Input.acceleration = new Vector3(1, 0, 0);
		Engine.Frame();
		Input.acceleration = Vector3.zero;
		Assert.Equal(1 / 60f * 30.5f, Player.transform.position.x, 3);

		// StartRun takes prefs text in the tab-separated type, key, value lines that PlayerPrefs
		// reads; here speedKey is 0.
		StartRun("int\tspeedKey\t0\n");
		Play.Key(KeyCode.RightArrow, 1 / 60f);
		Assert.Equal(10 / 60f * 0.5f, Player.transform.position.x, 3);
		// From x = 2.95 a step right passes 3 and lands at exactly -3; a step left from -3 lands
		// at exactly 3, so each side wraps to the other edge.
		Player.transform.position = new Vector3(2.95f, 2.94f, -2.13f);
		Play.Key(KeyCode.RightArrow, 1 / 60f);
		Assert.Equal(-3, Player.transform.position.x);
		Play.Key(KeyCode.LeftArrow, 1 / 60f);
		Assert.Equal(3, Player.transform.position.x);
	}

	[Fact]
	public void HoldingSlowsTheFallAndDrainsTheEnergy()
	{
		StartRun();
		Play.Wait(1);
		EnergyBar bar = Scene.Main.EnergyBar.GetComponent<EnergyBar>();
		// Holding for 0.5 s is expected to slow the fall to about -2 and drain the energy to about
		// 80; after release it climbs back to about 95.
		Play.Mouse(0, 0, true);
		Play.Wait(0.5f);
		Assert.Equal(-2, Player.GetComponent<Rigidbody2D>().velocity.y, 1);
		Assert.InRange(bar.Energy, 78, 82);
		Play.Mouse(0, 0, false);
		Play.Wait(1);
		Assert.InRange(bar.Energy, 93, 97);
		Assert.Equal(-7, Player.GetComponent<Rigidbody2D>().velocity.y, 1);
	}
}

public class LevelTests : SceneTest
{
	/// <summary>
	/// Names of levelGen's direct children in child order; Cast is needed because Transform
	/// enumerates only as a non-generic IEnumerable.
	/// </summary>
	static List<string> Blocks()
	{
		return Scene.Main.levelGen.transform.Cast<Transform>().Select(t => t.gameObject.name).ToList();
	}

	[Fact]
	public void LevelGenerationLaysChunksAndChangeSceneRaisesTheSpeed()
	{
		StartRun();
		Play.Wait(0.1f);
		// Three chunks are expected at the start; moving the player to y = -72 should lay three
		// more, the sixth being ChangeScene(Clone).
		Assert.Equal(3, Blocks().Count);
		Player.transform.position = new Vector3(0, -72, -2.13f);
		Play.Wait(0.1f);
		Assert.Equal(6, Blocks().Count);
		Assert.Equal("ChangeScene(Clone)", Blocks()[5]);

		Transform change = Scene.Main.levelGen.transform.Cast<Transform>().Last();
		Player.transform.position = change.position + new Vector3(0, -4, -2.13f);
		Play.Wait(0.3f);
		Assert.Equal(-8.5f, This.GetNormalFallSpeed());
		Assert.Equal("x 2", Scene.Main.coinScoreMultiplierText.GetComponent<Text>().text);
		Assert.True(Shown("VelocityIncreased"));

		Player.transform.position = new Vector3(0, -162, -2.13f);
		Play.Wait(0.1f);
		// Substring(5, length - 12) drops the five-letter "Block" and the seven-letter "(Clone)":
		// "Block10(Clone)" has 14 letters and gives "10"; after the speed change these chunks are
		// expected among blocks 6 to 11.
		Assert.All(Blocks().Skip(3).Take(2), name => Assert.InRange(int.Parse(name.Substring(5, name.Length - 12)), 6, 11));
	}

	[Fact]
	public void BlockKeepsEachPickupOneTimeInFive()
	{
		StartRun();
		// One in five of 300 copies is 60, and the range 30 to 90 leaves room for chance; they are
		// placed far below at y = -500.
		List<GameObject> blocks = Enumerable.Range(0, 300).Select(i => Place("Block0", -500)).ToList();
		Play.Wait(0.05f);
		int shields = blocks.Count(b => b.GetComponent<Block>().Shield != null);
		int guards = blocks.Count(b => b.GetComponent<Block>().Guard != null);
		Assert.InRange(shields, 30, 90);
		Assert.InRange(guards, 30, 90);
	}

	[Fact]
	public void CoinAddsTheMultiplier()
	{
		StartRun();
		This.coinScoreMultiplier = 2;
		Place("Block1", Player.transform.position.y - 1);
		Assert.True(Until(() => PlayerPrefs.GetInt("CoinScore") > 0));
		Assert.Equal(2, PlayerPrefs.GetInt("CoinScore"));
		Assert.True(Shown("CoinExplode"));
		// Sounds reach printed as "sound " plus the clip name, which is how the stub AudioSource
		// reports them.
		Assert.Contains("sound CoinPickUpSound", printed);
	}

	[Fact]
	public void BlockerAndLaserKill()
	{
		StartRun();
		// The first death, at x = 2 over a Block0, is expected to show PlayerExplosion without
		// PlayerScorch; the Block2 death shows PlayerScorch.
		Player.transform.position = new Vector3(2, Player.transform.position.y, -2.13f);
		Place("Block0", Player.transform.position.y - 1);
		Assert.True(Until(() => This.Dead));
		Play.Wait(0.1f);
		Assert.True(Shown("PlayerExplosion"));
		Assert.False(Shown("PlayerScorch"));
		Assert.Contains("sound DeathSound", printed);

		StartRun();
		Place("Block2", Player.transform.position.y - 1);
		Assert.True(Until(() => This.Dead));
		Play.Wait(0.1f);
		Assert.True(Shown("PlayerScorch"));
	}

	[Fact]
	public void ObstaclesMove()
	{
		StartRun();
		float y = Player.transform.position.y;
		Transform mine = Child(Place("Block7", y - 1), "Mine").transform;
		Transform left = Child(Place("Block8", y - 100), "ClosingWallLeft").transform;
		Transform half = Child(Place("Block9", y - 200), "HalfCircle").transform;
		ColourChange colours = Child(Place("Block10", y - 300), "ColourChange").GetComponent<ColourChange>();
		GameObject wallAbove = Child(Place("Block0", y + 30), "Blocker");
		Play.Wait(0.25f);
		Renderer first = Field<GameObject>(colours, "localColourSquare1").GetComponent<Renderer>();
		Renderer second = Field<GameObject>(colours, "localColourSquare2").GetComponent<Renderer>();
		// At 0.25 s the first square's alpha is expected between 0.3 and 0.7 with the second above
		// it; by 0.75 s the first reaches 0 or below.
		Assert.InRange(first.material.color.a, 0.3f, 0.7f);
		Assert.True(second.material.color.a > first.material.color.a);
		// The Blocker placed 30 units above the player is expected destroyed, which the stub's ==
		// reports as equal to null.
		Assert.True(wallAbove == null);
		Assert.NotEqual(0, half.localRotation.z);
		Play.Wait(0.25f);
		float nearest = left.position.x;
		// At 0.5 s the left wall is expected between -2 and -1.2; a second or more later it should
		// be over a unit further left.
		Assert.InRange(nearest, -2, -1.2f);
		Play.Wait(0.25f);
		Assert.True(first.material.color.a <= 0);
		Assert.InRange(second.material.color.a, 0.01f, 0.99f);
		Assert.True(Until(() => mine.position.x < 0.9f));
		Play.Wait(1);
		Assert.True(left.position.x < nearest - 1);
	}
}

public class ZoneTests : SceneTest
{
	[Fact]
	public void SpeedZoneBoostsThroughBlockersAndSlowZoneSlowsTime()
	{
		StartRun();
		// Block3 starts the boost; a Block0 met while boosting should not kill, and the boost is
		// expected over within 1.6 s.
		Place("Block3", Player.transform.position.y - 1);
		Assert.True(Until(() => This.isSpeeding));
		Assert.Contains("sound SpeedUpSound", printed);
		Player.transform.position = new Vector3(2, Player.transform.position.y, -2.13f);
		Place("Block0", Player.transform.position.y - 1);
		Play.Wait(1.6f);
		Assert.False(This.Dead);
		Assert.False(This.isSpeeding);

		Place("Block4", Player.transform.position.y - 1);
		Assert.True(Until(() => Time.timeScale == 0.1f));
		Assert.True(Until(() => Time.timeScale == 1));
		Assert.False(This.Dead);
	}

	[Fact]
	public void IceFreezesUntilTheFrostMelts()
	{
		StartRun();
		// The DeathZone is raised 100 units so it stays away from the player through the slow
		// frozen fall.
		Scene.Main.DeathZone.transform.position += new Vector3(0, 100, 0);
		Place("Block5", Player.transform.position.y - 1);
		Assert.True(Until(() => Shown("Frost")));
		Assert.True(Shown("PlayerFrozen"));
		Assert.Contains("sound FreezeSound", printed);
		Play.Wait(0.5f);
		Assert.Equal(-2, Player.GetComponent<Rigidbody2D>().velocity.y, 1);
		Play.Wait(6);
		Assert.False(Shown("Frost"));
		Assert.False(Shown("PlayerFrozen"));
		Assert.Equal(-7, This.GetFallSpeed());
	}

	[Fact]
	public void FlipTurnsCameraAndSteeringUntilDeath()
	{
		StartRun();
		Place("Block6", Player.transform.position.y - 1);
		// A quaternion's z is the sine of half the turn about z, so z above 0.999 means a turn
		// near 180 degrees: the stub's AngleAxis(180, z axis) gives (0, 0, 1, 0).
		Assert.True(Until(() => Scene.Camera.transform.localRotation.z > 0.999f));
		Play.Wait(0.05f);
		Assert.Equal(1, Time.timeScale);
		Play.Key(KeyCode.RightArrow, 1 / 60f);
		Assert.Equal(3, Player.transform.position.x);
		Die();
		// w is the cosine of half the angle, so w above 0.999 means the camera has turned back to
		// about no rotation.
		Assert.True(Until(() => Scene.Camera.transform.localRotation.w > 0.999f));
	}
}

public class PowerUpTests : SceneTest
{
	[Fact]
	public void ShieldProtectsAndGuardTakesThreeHits()
	{
		StartRun();
		PlaceAtPlayer("Block0", "Shield", 0.5f);
		Assert.True(Until(() => Shown("Sheild")));
		Hit();
		Assert.False(This.Dead);
		Play.Wait(5);
		Assert.False(Shown("Sheild"));

		PlaceAtPlayer("Block0", "Guard", 0.5f);
		Assert.True(Until(() => Shown("Guard")));
		// The guard starts with 3 segments; each hit, 0.25 s apart, takes one without killing; at
		// 0 it is still shown and the fourth hit kills.
		Assert.Equal(3, Segments());
		for (int i = 0; i < 3; i++)
		{
			Play.Wait(0.25f);
			Hit();
			Assert.False(This.Dead);
		}
		Assert.Equal(0, Segments());
		Assert.True(Shown("Guard"));
		Assert.Contains("sound GuardDownSound", printed);
		Play.Wait(0.25f);
		Hit();
		Assert.True(This.Dead);
	}
}

public class DeathTests : SceneTest
{
	[Fact]
	public void DeathZoneCatchesAHolderAfterTheWarning()
	{
		StartRun();
		Play.Wait(1);
		Assert.False(Shown("Warning"));
		Play.Mouse(0, 0, true);
		Assert.True(Until(() => Shown("Warning")));
		Assert.Contains("sound WarningSound", printed);
		Assert.True(Until(() => This.Dead));
		Assert.InRange(Scene.Main.EnergyBar.GetComponent<EnergyBar>().Energy, 1, 20);
	}

	[Fact]
	public void DeathSavesAndShowsTheBestAndTapToPlayRestarts()
	{
		StartRun();
		Play.Wait(1);
		// A gravityScale of -0.4 makes the stub's Step add 9.81 * 0.4 = 3.924 units/s² upward to
		// the line's velocity.
		Assert.Equal(-0.4f, GameObject.FindGameObjectsWithTag("HighScoreSingleLine")[0].GetComponent<Rigidbody2D>().gravityScale);
		Assert.Contains("sound GlassBreak", printed);
		Die();
		Assert.True(Shown("PlayerExplosion"));
		Assert.True(Shown("HighScoreDisplay"));
		// The shown distance, the HighScore text and the saved HighScore float as a string are
		// expected equal after death.
		string best = Scene.Main.FallDistance.GetComponent<Text>().text;
		Assert.Equal(best, Scene.Main.HighScore.GetComponent<Text>().text);
		Assert.Equal(best, PlayerPrefs.GetFloat("HighScore").ToString());
		Assert.Equal("PLAYER", PlayerPrefs.GetString("PrevHighScoreName"));
		float deepest = PlayerPrefs.GetFloat("HighScorePosition");
		Assert.Equal(Player.transform.position.y, deepest, 1);

		Play.Wait(1);
		Assert.True(Play.Tap("TapToPlay"));
		Assert.False(This.Dead);
		Assert.True(Shown("FallDistance"));
		Assert.Equal(deepest, Scene.Main.HighScoreLine.transform.position.y);
		Play.Wait(0.1f);
		Assert.Contains("PLAYER", Engine.GuiStrings);
		Assert.True(Player.transform.position.y < 2.9f);
	}
}

public class MenuTests : SceneTest
{
	[Fact]
	public void OptionsSetNameSpeedSoundAndTutorial()
	{
		// Writing HowToPlay = no into the prefs file first skips the tutorial, as in the first
		// test.
		File.WriteAllText(prefs, "string\tHowToPlay\tno\n");
		Launch();
		Play.Tap("options");
		Assert.True(Shown("Options"));
		Play.Type("ALICE");
		Assert.Equal("ALICE", PlayerPrefs.GetString("PlayerName"));
		// One tap on minus should move the marker, the last child of Options, onto
		// speedemptysquare5; speedKey is checked as 5 only after back.
		Play.Tap("minus");
		GameObject marker = Scene.Main.Options.transform.Cast<Transform>().Last().gameObject;
		Assert.Equal(GameObject.Find("speedemptysquare5").transform.position.x, marker.transform.position.x);
		Play.Tap("SFXTicked");
		Assert.Equal("no", PlayerPrefs.GetString("SFX"));
		Play.Tap("SFXUnticked");
		Assert.Equal("yes", PlayerPrefs.GetString("SFX"));
		Play.Tap("howToPlayUnticked");
		Assert.Equal("yes", PlayerPrefs.GetString("HowToPlay"));
		Play.Tap("howToPlayTicked");
		Assert.Equal("no", PlayerPrefs.GetString("HowToPlay"));
		Play.Tap("back");
		Assert.False(Shown("Options"));
		Assert.True(Shown("TapToPlay"));
		Assert.Equal(5, PlayerPrefs.GetInt("speedKey"));
		Assert.Contains("sound ButtonPressSound", printed);
	}

	[Fact]
	public void CustomiseShowsUnlocksAndKeepsATrail()
	{
		File.WriteAllText(prefs, "string\tHowToPlay\tno\nint\tCoinScore\t120\n");
		Launch();
		Play.Tap("options");
		Play.Tap("back");
		Assert.Equal("white", Play.Shown(This.Trails));
		Play.Tap("customise");
		Assert.Equal("white", PlayerPrefs.GetString("Trail"));
		// Dragging from x = -1 to x = 1 at y = 2 should bring up a locked trail costing 100;
		// unlocking leaves 120 - 100 = 20 coins and selects green.
		Play.Mouse(-1, 2, true);
		Play.Mouse(1, 2, true);
		Play.Mouse(1, 2, false);
		Assert.Equal("100", Scene.Main.AmountText.GetComponent<Text>().text);
		Assert.True(Shown("Padlock"));
		Assert.Equal(1, GameObject.Find("UnlockButton").GetComponent<Renderer>().material.color.a);
		Play.Tap("UnlockButton");
		Assert.Equal(20, PlayerPrefs.GetInt("CoinScore"));
		Assert.Equal("unlocked", PlayerPrefs.GetString("green"));
		Assert.Equal("green", PlayerPrefs.GetString("Trail"));
		Play.Tap("back");
		Assert.Equal("green", PlayerPrefs.GetString("Trail"));
		Assert.Equal("green", Play.Shown(This.Trails));

		Play.Tap("TapToPlay");
		Place("Block1", Player.transform.position.y - 1);
		Assert.True(Until(() => PlayerPrefs.GetInt("CoinScore") != 20));
		Assert.Equal(21, PlayerPrefs.GetInt("CoinScore"));
		Die();
		Play.Wait(1);
		Play.Tap("TapToPlay");
		Assert.False(This.Dead);
		Assert.Equal("green", Play.Shown(This.Trails));
	}
}

public class ServiceTests : SceneTest
{
	[Fact]
	public void RewardedAdGivesTenCoins()
	{
		// The wait of 1 s outlasts the stub ad, which reports isShowing for 1 s of game time; Get
		// then adds 10 to the 5 coins for 15.
		StartRun("int\tTimesDiedSinceLastAd\t3\nint\tCoinScore\t5\n");
		Die();
		Assert.True(Play.Tap("Earn"));
		Assert.Contains("ad shown rewardedVideoZone", printed);
		Assert.False(Shown("Earn"));
		Assert.True(Shown("Get"));
		Play.Wait(1);
		Assert.True(Play.Tap("Get"));
		Assert.Equal(15, PlayerPrefs.GetInt("CoinScore"));
		Assert.True(Shown("CoinExplode"));
		Assert.False(Shown("Get"));
	}

	[Fact]
	public void LeaderboardAndTweetReportTheBest()
	{
		// A best of 57.6 is expected to reach the leaderboard as 57, fraction cut off; the tweet
		// text is URL-encoded: spaces as +, # as %23.
		StartRun("float\tHighScore\t57.6\n");
		Die();
		Assert.True(Play.Tap("leaderboard"));
		Assert.Contains("leaderboard YOUR_LEADERBOARD_ID best 57", printed);
		Assert.True(Play.Tap("tweet"));
		Assert.Contains("open URL http://twitter.com/intent/tweet?text=I+got+high+score+of+57.6+on+%23TheDropGame+http%3A%2F%2Fthedropgame.example&lang=en", printed);
	}

	[Fact]
	public void AnnouncementShowsTheServersMessageAndAddress()
	{
		// Serve gets replies by page name; the announcement is expected hidden on the title screen
		// and tappable only after a death.
		string url = Serve(new Dictionary<string, string> { { "isMessageShowing.php", "1" }, { "getMessage.php", "New trails!" }, { "isShowingButton.php", "1" }, { "getButtonURL.php", "https://example.org/news" } });
		File.WriteAllText(prefs, "string\tHowToPlay\tno\n");
		Launch(url);
		Assert.True(Until(Announced));
		Engine.Frame();
		Assert.False(Shown("announcement"));
		Play.Tap("TapToPlay");
		Die();
		Assert.True(Play.Tap("announcement"));
		Assert.Contains("New trails!", Engine.GuiStrings);
		Assert.True(Play.Tap("clickHere"));
		Assert.Contains("open URL https://example.org/news", printed);
		Play.Tap("announcement");
		Assert.DoesNotContain("New trails!", Engine.GuiStrings);
		Assert.False(Shown("clickHere"));
	}

	[Fact]
	public void InstallPingIsSentOnTheFirstStartOnly()
	{
		string url = Serve(new Dictionary<string, string>());
		Launch(url);
		// After a second launch and 0.5 s, Assert.Single still expects exactly one addUser.php
		// request.
		Assert.True(Until(() => requests.Contains("addUser.php")));
		Launch(url);
		Play.Wait(0.5f);
		Assert.Single(requests, "addUser.php");
	}

	[Fact]
	public void SoundEffectsOffSilenceTheGame()
	{
		File.WriteAllText(prefs, "string\tHowToPlay\tno\n");
		Launch();
		Play.Tap("options");
		Play.Tap("SFXTicked");
		// Cleared once sound effects are off, so no line starting with "sound" is expected from
		// the coin, warning or death that follow.
		printed.Clear();
		Play.Tap("back");
		Play.Tap("TapToPlay");
		Place("Block1", Player.transform.position.y - 1);
		Assert.True(Until(() => PlayerPrefs.GetInt("CoinScore") == 1));
		Play.Mouse(0, 0, true);
		Assert.True(Until(() => This.Dead));
		Assert.True(Shown("Warning"));
		Assert.DoesNotContain(printed, line => line.StartsWith("sound"));
	}

	[Fact]
	public void AnalyticsStartsWithTheScene()
	{
		Launch();
		Assert.Contains("analytics started YOUR_UNITY_ANALYTICS_PROJECT_ID", printed);
	}

	[Fact]
	public void UnsupportedAppStateClientThrowsItsMessage()
	{
		// Both calls should throw NotImplementedException carrying the constructor's message; a
		// null message throws ArgumentNullException.
		UnsupportedAppStateClient client = new UnsupportedAppStateClient("no app state here");
		Assert.Equal("no app state here", Assert.Throws<NotImplementedException>(() => client.LoadState(0, null)).Message);
		Assert.Equal("no app state here", Assert.Throws<NotImplementedException>(() => client.UpdateState(1, new byte[0], null)).Message);
		Assert.Throws<ArgumentNullException>(() => new UnsupportedAppStateClient(null));
	}
}
