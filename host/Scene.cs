// The scene, built in code as the engine would load it: every object the scripts name, their fields
// wired, and the Block templates under an inactive "Prefabs" object. Art is blank placeholders.
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
	public static GameObject Camera;
	public static GameObject Player;
	public static Main Main;

	/// <summary>Builds the scene; server is the game's server address (ending in /).</summary>
	public static void Build(string server)
	{
		GameObject cam = Camera = Make("Main Camera", null, 0, 2.94f, -9.53f, "MainCamera");
		cam.AddComponent<Camera>();
		cam.AddComponent<Animator>();

		GameObject main = Make("Main", null, 0, 0);
		Main m = Main = main.AddComponent<Main>();
		LevelGeneration gen = main.AddComponent<LevelGeneration>();
		gen.enabled = false;
		main.AddComponent<AudioSource>();
		main.AddComponent<UnityAnalyticsIntegration>();
		m.serverURL = server;
		m.addUserURL = server + "addUser.php";
		m.humanistFont = new Font { name = "humanist" };
		m.ButtonPressSound = new AudioClip("ButtonPressSound");

		GameObject player = Player = Art("Player", null, 0, 2.94f, -2.13f, "Player");
		player.AddComponent<Rigidbody2D>().gravityScale = 0;
		player.AddComponent<PolygonCollider2D>();
		player.AddComponent<AudioSource>();
		ThisPlayer p = player.AddComponent<ThisPlayer>();
		p.Sheild = Art("Sheild", player, 0, 0);
		p.Sheild.AddComponent<PlayerSheild>();
		p.Guard = Art("Guard", player, 0, 0);
		PlayerGuard guard = p.Guard.AddComponent<PlayerGuard>();
		guard.Segments = new[] { Art("GuardSegment1", p.Guard, 0, 0), Art("GuardSegment2", p.Guard, 0, 0), Art("GuardSegment3", p.Guard, 0, 0) };
		p.PlayerGlow = Art("PlayerGlow", player, 0, 0);
		p.PlayerBack = Art("PlayerBack", player, 0, 0);
		p.PlayerScorch = Art("PlayerScorch", player, 0, 0);
		p.PlayerScorchParticles = Make("PlayerScorchParticles", player, 0, 0);
		p.PlayerScorchParticles.AddComponent<ParticleSystem>();
		p.PlayerFrozen = Art("PlayerFrozen", player, 0, 0);
		p.PlayerBoost = Art("PlayerBoost", player, 0, 0);
		p.PlayerBoostBack = Art("PlayerBoostBack", player, 0, 0);
		p.SpeedTrail = Make("SpeedTrail", player, 0, 0).AddComponent<TrailRenderer>();
		p.SpeedTrailGlow = Make("SpeedTrailGlow", player, 0, 0).AddComponent<TrailRenderer>();
		p.BoostTrail = Make("BoostTrail", player, 0, 0).AddComponent<TrailRenderer>();
		p.Trails = Make("Trails", player, 0, 0);
		string[] colours = { "red", "green", "white", "blue", "gold" };
		int[] costs = { 50, 100, 0, 150, 300 };
		for (int i = 0; i < colours.Length; i++)
		{
			GameObject t = Make(colours[i], p.Trails, 0, 0);
			t.AddComponent<TrailRenderer>();
			Trail trail = t.AddComponent<Trail>();
			trail.Name = colours[i];
			trail.cost = costs[i];
			trail.isActive = colours[i] == "white";
			trail.IsLocked = !trail.isActive;
		}
		p.Explosion = Art("Explosion", null, 0, 0);
		p.PlayerExplosion = Art("PlayerExplosion", null, 0, 0);
		p.CoinExplode = m.CoinExplode = Art("CoinExplode", null, 0, 0);
		foreach (string clip in new[] { "GlassBreak", "CoinPickUpSound", "DeathSound", "SpeedUpSound", "GuardDownSound", "FreezeSound" })
		{
			typeof(ThisPlayer).GetField(clip).SetValue(p, new AudioClip(clip));
		}
		m.Player = gen.Player = player;
		m.ParticleTrail = Art("ParticleTrail", player, 0, 0);
		m.testZone = Make("testZone", null, 0, 0);

		// The title menu: TapToPlay and, beside it, the title rolling in from the right.
		GameObject menu = Make("Menu", cam, 0, 0, 5);
		m.TheDropText = Art("TheDropText", menu, 6, 3);
		m.TheDropText.AddComponent<MenuItemRollIn>();
		m.TapToPlay = Button("TapToPlay", menu, 0, -2, 2, 0.8f, "taptoplay");
		m.OptionsButton = Button("options", cam, -2, -4, 1, 0.8f, "options");
		Button("customise", cam, 2, -4, 1, 0.8f, "customise");
		m.HowToPlay = Art("HowToPlay", cam, 0, 0, 5);
		Button("cross", m.HowToPlay, 2.4f, 3, 0.8f, 0.8f, "cross");

		m.Options = Make("Options", cam, 0, 0, 5);
		m.Plus = Button("plus", m.Options, 2.4f, 0, 0.8f, 0.8f, "plus");
		m.Minus = Button("minus", m.Options, -2.4f, 0, 0.8f, 0.8f, "minus");
		m.Speed = Text("Speed", m.Options, 0, 0.6f);
		m.SpeedBar = Art("SpeedBar", m.Options, 0, 0);
		for (int i = 0; i <= 6; i++)
		{
			Art("speedemptysquare" + i, m.Options, -1.5f + i * 0.5f, 0);
		}
		m.SoundEffectsTicked = Button("SFXTicked", m.Options, 1.5f, 2, 0.8f, 0.8f, "SFXTicked");
		m.SoundEffectsUnticked = Button("SFXUnticked", m.Options, 1.5f, 2, 0.8f, 0.8f, "SFXUnticked");
		m.HowToPlayTicked = Button("howToPlayTicked", m.Options, 1.5f, 1, 0.8f, 0.8f, "howToPlayTicked");
		m.HowToPlayUnticked = Button("howToPlayUnticked", m.Options, 1.5f, 1, 0.8f, 0.8f, "howToPlayUnticked");
		m.BackButton = m.backButton = Button("back", cam, -2.4f, 4.4f, 0.8f, 0.6f, "back");

		// The customise menu: a strip of colours dragged under the selector.
		m.CustomiseMenu = Make("CustomiseMenu", cam, 0, 0, 5);
		GameObject strip = Art("TrailMenu", m.CustomiseMenu, 0, 2, 0, "TrailMenu");
		Box(strip, 12, 2, false);
		strip.AddComponent<TrailMenu>();
		for (int i = 0; i < colours.Length; i++)
		{
			GameObject c = Art("TrailColour_" + colours[i], strip, -4 + i * 2, 0, 0.5f);
			c.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
			Box(c, 1, 1, true);
			TrailColour tc = c.AddComponent<TrailColour>();
			tc.colour = colours[i];
			tc.Padlock = Art("Padlock", c, 0, 0);
		}
		GameObject unlock = Button("UnlockButton", m.CustomiseMenu, 0, -1.5f, 1.5f, 0.8f, "UnlockButton");
		m.AmountText = Text("AmountText", cam, 0, -0.5f);
		m.TrailSelect = Art("TrailSelect", cam, 0, 2, 5.5f, "TrailSelect");
		Box(m.TrailSelect, 1, 1, true);
		m.TrailSelect.AddComponent<Rigidbody2D>().gravityScale = 0;
		TrailSelect select = m.TrailSelect.AddComponent<TrailSelect>();
		select.Trails = m.Trails = p.Trails;
		select.AmountText = m.AmountText;
		select.UnlockButton = unlock;
		unlock.AddComponent<UnlockButton>().TrailSelect = m.TrailSelect;

		// After a death: social icons, the rewarded ad, the announcement.
		m.SocialIcons = p.SocialIcons = Make("SocialIcons", cam, 0, 0, 5);
		Button("leaderboard", m.SocialIcons, -2, -3, 1, 0.8f, "leaderboard");
		Button("tweet", m.SocialIcons, 2, -3, 1, 0.8f, "tweet");
		m.Earn = p.Earn = Button("Earn", cam, -1.8f, 1, 1, 0.8f, "Earn");
		m.Earn.AddComponent<Earn>().Player = player;
		m.Get = p.Get = Button("Get", cam, 1.8f, 1, 1, 0.8f, "Get");
		m.Get.AddComponent<Get>().Player = player;
		m.Announcement = Art("Announcement", cam, 0, 0.5f, 5);
		m.AnnouncementButton = Button("announcement", cam, 2.4f, 4, 0.8f, 0.8f, "announcement");
		m.ClickButton = Button("clickHere", cam, 0, -1, 2, 0.6f, "clickHere");

		// The HUD.
		m.FallDistance = Text("FallDistance", cam, 0, 4.5f);
		m.HighScoreDisplay = Make("HighScoreDisplay", cam, 0, 3, 5);
		m.HighScore = Text("HighScore", m.HighScoreDisplay, 0, 0);
		m.coinScoreText = p.CoinText = Text("CoinScoreText", cam, 2, 4.5f);
		m.coinScoreMultiplierText = p.CoinMultiplier = Text("CoinMultiplierText", cam, 2, 4);
		m.coinSprite = Art("CoinSprite", cam, 1.5f, 4.5f, 5);
		m.EnergyBar = p.EnergyBar = Make("EnergyBar", cam, -2.8f, 0, 5);
		m.EnergyBar.AddComponent<EnergyBar>().engerySprite = Art("EnergySprite", m.EnergyBar, 0, 0);
		p.VelocityIncreased = Art("VelocityIncreased", cam, 0, 1, 5);
		p.Frost = Art("Frost", cam, 0, 0, 5);
		p.Frost.AddComponent<Frost>();

		m.DeathZone = Make("DeathZone", null, 0, 12.94f, 0, "DeathZone");
		Box(m.DeathZone, 6, 1, true);
		m.DeathZone.AddComponent<Rigidbody2D>();
		m.DeathZone.AddComponent<DeathZone>().Player = player;

		GameObject deathLine = Make("DeathLine", cam, 2.8f, 2.8f, 5);
		AudioSource warningSound = deathLine.AddComponent<AudioSource>();
		warningSound.mute = true;
		DeathLine line = deathLine.AddComponent<DeathLine>();
		line.Player = player;
		line.theDeathLine = m.DeathZone;
		line.warningText = Text("Warning", deathLine, 0, 0);
		line.warningText.GetComponent<Text>().text = "DANGER";
		line.WarningSound = warningSound.clip = new AudioClip("WarningSound");

		m.HighScoreLine = Make("HighScoreLine", null, 0, 0);
		for (int i = 0; i < 3; i++)
		{
			GameObject piece = Art("HighScoreLinePiece" + i, m.HighScoreLine, -2 + i * 2, 0, 0, "HighScoreSingleLine");
			piece.AddComponent<Rigidbody2D>().gravityScale = 0;
			Box(piece, 2, 0.3f, false);
			piece.AddComponent<HighScoreLine>();
		}

		m.levelGen = gen.LevelGenParent = Make("LevelGen", null, 0, 0);
		GameObject prefabs = Make("Prefabs", null, 0, 0);
		prefabs.SetActive(false);
		m.SpeedSquare = Art("SpeedSquare", prefabs, 0, 0);
		string[] kinds = { "walls", "coins", "laser", "speedZone", "slowZone", "ice", "flip", "mine", "closing", "halfCircle", "colours", "slowVelocity", "walls", "coins", "laser", "mine", "closing", "speedZone" };
		for (int i = 0; i < kinds.Length; i++)
		{
			typeof(LevelGeneration).GetField("Block" + i).SetValue(gen, Block("Block" + i, prefabs, kinds[i]));
		}
		gen.ChangeScene = Block("ChangeScene", prefabs, "changeScene");
	}

	/// <summary>A Block template (length 10) holding one kind of content, its top at the Block's y.</summary>
	static GameObject Block(string name, GameObject parent, string kind)
	{
		GameObject o = Make(name, parent, 0, 0);
		Block block = o.AddComponent<Block>();
		block.length = 10;
		block.type = kind;
		switch (kind)
		{
			case "walls":
				Wall(o, -2, 2);
				Wall(o, 2, 2);
				Coin(o, 0, -3);
				block.Shield = Pickup(o, "Shield", -0.5f, -7, "sheild");
				block.Guard = Pickup(o, "Guard", 0.5f, -7, "guard");
				break;
			case "coins":
				for (int i = -2; i <= 2; i++)
				{
					Coin(o, i, -5);
				}
				o.AddComponent<Generate>();
				break;
			case "laser":
				laserControl laser = Make("Laser", o, 0, -5).AddComponent<laserControl>();
				laser.beamLife = 3;
				laser.laserBeam = Art("LaserBeam", laser.gameObject, 0, 0);
				laser.particles = Make("LaserParticles", laser.gameObject, 0, 0);
				laser.particles.AddComponent<ParticleSystem>();
				laser.collider = Make("LaserCollider", laser.gameObject, 0, 0, 0, "laser");
				Box(laser.collider, 6, 0.3f, false);
				break;
			case "ice":
				IceBlower ice = Make("IceBlower", o, 0, -5).AddComponent<IceBlower>();
				ice.Particles1 = Art("IceParticles1", ice.gameObject, -2, 0);
				ice.Particles1.AddComponent<ParticleSystem>();
				ice.Particles2 = Art("IceParticles2", ice.gameObject, 2, 0);
				ice.Particles2.AddComponent<ParticleSystem>();
				ice.collider = Make("IceCollider", ice.gameObject, 0, 0, 0, "iceCollider");
				Box(ice.collider, 6, 1, true);
				break;
			case "mine":
				GameObject mine = Art("Mine", o, 1, -6, 0, "blocker");
				Box(mine, 0.6f, 0.6f, false);
				Mine script = mine.AddComponent<Mine>();
				script.MineArea = Make("MineArea", mine, 0, 0);
				Box(script.MineArea, 6, 6, true);
				script.MineArea.AddComponent<MineArea>();
				break;
			case "closing":
				Art("ClosingWallLeft", o, -4, -5, 0, "blocker").AddComponent<ClosingWallLeft>();
				Art("ClosingWallRight", o, 4, -5, 0, "blocker").AddComponent<ClosingWallRight>();
				foreach (Transform wall in o.transform)
				{
					Box(wall.gameObject, 2, 0.5f, false);
				}
				break;
			case "halfCircle":
				GameObject half = Art("HalfCircle", o, -1.5f, -5, 0, "blocker");
				Box(half, 3, 0.5f, false);
				half.AddComponent<halfCircleRot>();
				break;
			case "colours":
				ColourChange colours = Make("ColourChange", o, 0, -5).AddComponent<ColourChange>();
				colours.ColourSquare1 = Art("ColourSquare1", colours.gameObject, 0, 0);
				colours.ColourSquare2 = Art("ColourSquare2", colours.gameObject, 0, 0);
				colours.ColourSquare3 = Art("ColourSquare3", colours.gameObject, 0, 0);
				break;
			case "changeScene":
				Box(Make("ChangeSceneTrigger", o, 0, -5), 6, 0.5f, true).gameObject.AddComponent<ChangeSceneTrigger>();
				break;
			default:
				// speedZone, slowZone, flip and slowVelocity: a band across the shaft with that tag.
				Box(Art(kind, o, 0, -5, 0, kind), 6, kind == "slowZone" ? 2 : 0.5f, kind != "slowVelocity");
				break;
		}
		return o;
	}

	static void Wall(GameObject block, float x, float width)
	{
		GameObject wall = Art("Blocker", block, x, -5, 0, "blocker");
		Box(wall, width, 0.5f, false);
		wall.AddComponent<blocker>();
	}

	static void Coin(GameObject block, float x, float y)
	{
		Pickup(block, "Coin", x, y, "coin").AddComponent<Coin>();
	}

	static GameObject Pickup(GameObject block, string name, float x, float y, string tag)
	{
		GameObject o = Art(name, block, x, y, 0, tag);
		Box(o, 0.5f, 0.5f, true);
		return o;
	}

	static GameObject Make(string name, GameObject parent, float x, float y, float z = 0, string tag = null)
	{
		GameObject o = new GameObject(name);
		if (tag != null)
		{
			o.tag = tag;
		}
		if (parent != null)
		{
			o.transform.parent = parent.transform;
		}
		o.transform.localPosition = new Vector3(x, y, z);
		return o;
	}

	static GameObject Art(string name, GameObject parent, float x, float y, float z = 0, string tag = null)
	{
		GameObject o = Make(name, parent, x, y, z, tag);
		o.AddComponent<Renderer>();
		return o;
	}

	static GameObject Button(string name, GameObject parent, float x, float y, float width, float height, string tag)
	{
		GameObject o = Art(name, parent, x, y, parent.name == "Main Camera" ? 5 : 0, tag);
		Box(o, width, height, true);
		return o;
	}

	static Collider2D Box(GameObject o, float width, float height, bool trigger)
	{
		Collider2D c = o.AddComponent<Collider2D>();
		c.size = new Vector2(width, height);
		c.isTrigger = trigger;
		return c;
	}

	static GameObject Text(string name, GameObject parent, float x, float y)
	{
		GameObject o = Make(name, parent, x, y, parent.name == "Main Camera" ? 5 : 0);
		o.AddComponent<Text>();
		return o;
	}
}
