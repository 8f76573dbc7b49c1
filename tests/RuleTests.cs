// Tests of the rules the jobs rest on, where a fault could hide.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RuleTests : SceneTest
{
	[Fact]
	public void GuardLosesAtMostOneLifeEachFifthOfASecond()
	{
		StartRun();
		PlaceAtPlayer("Block0", "Guard", 0.5f);
		Assert.True(Until(() => Shown("Guard")));
		// A quarter second passes so the first hit lands after any opening interval; the two quick
		// hits then fall within one fifth of a second of each other.
		Play.Wait(0.25f);
		Hit();
		Hit();
		// Two segments left means only one of the two quick hits took a life.
		Assert.Equal(2, Segments());
		// A quarter second is longer than a fifth, so the next hit counts again.
		Play.Wait(0.25f);
		Hit();
		Assert.Equal(1, Segments());
	}

	[Fact]
	public void ShieldRunsOutAndThenABlockerKills()
	{
		StartRun();
		PlaceAtPlayer("Block0", "Shield", 0.5f);
		Assert.True(Until(() => Shown("Sheild")));
		Play.Wait(2);
		// Two seconds in, about three remain, so the shield lasts about five; the range leaves
		// room for frame steps.
		Assert.InRange(This.Sheild.GetComponent<PlayerSheild>().GetSheildTime(), 2.9f, 3.1f);
		// This brings the total to 5.1 seconds, past the shield's end.
		Play.Wait(3.1f);
		Assert.False(Shown("Sheild"));
		Hit();
		Assert.True(This.Dead);
	}

	[Fact]
	public void EmptyEnergyEndsTheHold()
	{
		StartRun();
		// The death zone is lifted 100 units away from the player so the run outlasts the hold.
		Scene.Main.DeathZone.transform.position += new Vector3(0, 100, 0);
		Play.Wait(1);
		Play.Mouse(0, 0, true);
		Play.Wait(3);
		Assert.InRange(Scene.Main.EnergyBar.GetComponent<EnergyBar>().Energy, 0, 1);
		// With precision 0 both values are rounded, so this checks the player has fallen back to a
		// downward speed of 7.
		Assert.Equal(-7, Player.GetComponent<Rigidbody2D>().velocity.y, 0);
	}

	[Fact]
	public void SpeedStepStaysWithinZeroToSix()
	{
		// Each prefs line is type, key and value, tab-separated; HowToPlay "no" skips the
		// tutorial.
		File.WriteAllText(prefs, "string\tHowToPlay\tno\n");
		Launch();
		Play.Tap("options");
		Play.Tap("plus");
		GameObject marker = Scene.Main.Options.transform.Cast<Transform>().Last().gameObject;
		// One plus already reaches square 6, so six is the top step.
		Assert.Equal(GameObject.Find("speedemptysquare6").transform.position.x, marker.transform.position.x);
		// Eight minus taps are more than six steps, so the marker must stop at 0.
		for (int i = 0; i < 8; i++)
		{
			Play.Tap("minus");
		}
		Assert.Equal(GameObject.Find("speedemptysquare0").transform.position.x, marker.transform.position.x);
		Play.Tap("back");
		// Leaving the options screen saves the step under speedKey.
		Assert.Equal(0, PlayerPrefs.GetInt("speedKey"));
	}

	[Fact]
	public void LockedTrailStaysLockedWhenCoinsFallShort()
	{
		// 120 coins is less than the 150 that the trail chosen below costs.
		File.WriteAllText(prefs, "string\tHowToPlay\tno\nint\tCoinScore\t120\n");
		Launch();
		Play.Tap("customise");
		Play.Mouse(1, 2, true);
		Play.Mouse(-1, 2, true);
		Play.Mouse(-1, 2, false);
		Assert.Equal("150", Scene.Main.AmountText.GetComponent<Text>().text);
		Assert.Equal(0.5f, GameObject.Find("UnlockButton").GetComponent<Renderer>().material.color.a);
		// With too few coins, this tap must leave coins, lock and chosen trail unchanged.
		Play.Tap("UnlockButton");
		Assert.Equal(120, PlayerPrefs.GetInt("CoinScore"));
		Assert.Equal("locked", PlayerPrefs.GetString("blue"));
		Assert.Equal("white", PlayerPrefs.GetString("Trail"));
	}

	[Fact]
	public void AdIsOfferedOnceTheDeathCountPassesThree()
	{
		// The count starts at 2, so the first death makes it 3 without an offer.
		StartRun("int\tTimesDiedSinceLastAd\t2\n");
		Die();
		Assert.Equal(3, PlayerPrefs.GetInt("TimesDiedSinceLastAd"));
		Play.Wait(1);
		Assert.False(Shown("Earn"));
		Play.Tap("TapToPlay");
		Die();
		Assert.True(Shown("Earn"));
		Assert.Equal(0, PlayerPrefs.GetInt("TimesDiedSinceLastAd"));
	}
}

public class AnnouncementRuleTests : SceneTest
{
	[Fact]
	public void ClickHereOpensOnlyHttpAddresses()
	{
		// Unlisted files get "0"; the button address uses the javascript scheme, not http.
		string url = Serve(new Dictionary<string, string> { { "isMessageShowing.php", "1" }, { "isShowingButton.php", "1" }, { "getButtonURL.php", "javascript:alert(1)" } });
		File.WriteAllText(prefs, "string\tHowToPlay\tno\n");
		Launch(url);
		Assert.True(Until(Announced));
		Play.Tap("TapToPlay");
		Die();
		Play.Tap("announcement");
		Assert.True(Play.Tap("clickHere"));
		// No "open URL" line means the address was refused.
		Assert.DoesNotContain(printed, line => line.StartsWith("open URL"));
	}

	[Fact]
	public void UnreachableServerOnlyPrintsAnError()
	{
		StartRun();
		Assert.True(Until(() => printed.Count(line => line.StartsWith("There was an error")) == 5));
		Die();
		Assert.False(Shown("announcement"));
	}
}
