/*
 * Drives the falling player. Each frame Update pushes the Rigidbody2D down at fallSpeed, which it
 * rebuilds from the state flags (slow zone, speeding, pressing, iced), and holding the mouse
 * button drains the energy bar for a slower fall. Collisions with blockers and lasers set Dead
 * unless the shield or the guard absorbs them, and trigger zones set the speed, slow, ice and flip
 * states or collect coins and pickups. Once Dead is set, the next Update calls Died a single time
 * and then plays the explosion. The coin total lives in PlayerPrefs under CoinScore and is read
 * back every frame.
 */
using UnityEngine;
using System;

using System.Text;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class ThisPlayer : MonoBehaviour {

	//object required objects
	public GameObject Sheild;
	public GameObject Guard;
	public GameObject PlayerGlow;
	public TrailRenderer SpeedTrail;
	public TrailRenderer SpeedTrailGlow;
	public TrailRenderer BoostTrail;
	public GameObject PlayerBack;
	public GameObject PlayerScorch;
	public GameObject PlayerScorchParticles;
	public GameObject PlayerFrozen;
	public GameObject PlayerBoost;
	public GameObject PlayerBoostBack;
	public GameObject EnergyBar;
	public GameObject PlayerExplosion;
	public GameObject Frost;
	public GameObject Trails;
	public GameObject Explosion;
	public GameObject CoinExplode;
	public GameObject VelocityIncreased;

	/// <summary>
	/// Alpha and blink count for the banner that fades in and out, which velocityIncreasedAnimation
	/// plays after IncreaseSpeed sets velIncreaseAnim.
	/// </summary>
	private float velIncreaseAlpha;
	private bool velIncreaseAnim;
	private int velIncreaseBlinks;
	private float speedUpTime;
	private bool pressingDown;
	private bool switchingSides;
	/// <summary>
	/// The fixed step captured in Start. It is restored whenever slow motion (0.1 time scale with a
	/// 0.001 fixed step) ends.
	/// </summary>
	private float oldFixedDeltaTime;
	/// <summary>
	/// Public death request set by collisions and death zones. The private dead field only becomes
	/// true once Died has run, which keeps Died to one call per death.
	/// </summary>
	public bool Dead;
	//speeds
	private float normalFallSpeed = -7f;
	private float fallSpeed;
	private float speedingFallSpeed = -20f;
	private float speedBoost = -12f;
	/// <summary>
	/// Start replaces this with normalFallSpeed / 3.5, so -7 gives -2. It is used while the button
	/// is held or the player is frozen.
	/// </summary>
	private float holdingSlowSpeed = -2f;
	private bool velIncreaseFadeIn = true;
	/// <summary>
	/// Seconds a speed zone keeps isSpeeding on, counted in speedUpTime by HandleSpeedUp.
	/// </summary>
	private float maxSpeedUpTime = 1.5f;
	//states
	private bool inSlowZone;
	public bool isSpeeding;
	private int guardLives;
	private bool guardActive;
	private bool iced;
	/// <summary>
	/// Guard hit debounce: a hit costs a guard life only once this has run down to zero. It counts
	/// down from 0.2 at start because guardDown begins true.
	/// </summary>
	private float guardTimer = 0.2f;
	private bool guardDown = true;
	public bool canMove = true;
	//meters
	private float energyDepleteAmount = 40f;
	private float energyRefreshAmount = 15f;
	//scores
	private int coinScore;
	public GameObject CoinText;
	public GameObject CoinMultiplier;
	private Text coinScoreText;
	private Text coinScoreMultiplierText;
	public int coinScoreMultiplier = 1;
	private float timeAlive;
	//animation pram
	private float explosionScale = 0.1f;
	private float CoinExplosionScale = 0.1f;
	
	/// <summary>
	/// Camera roll in degrees: 0 is upright and 180 is flipped. During a flip it runs past these
	/// values and is snapped back once flippingCamera ends.
	/// </summary>
	private float cameraFlipAngle;
	private bool flippingCamera;
	private bool flipped;
	private bool dead;
	private bool coinExploding;
	public AudioClip GlassBreak;
	public AudioClip CoinPickUpSound;
	public AudioClip DeathSound;
	public AudioClip SpeedUpSound;
	public AudioClip GuardDownSound;
	public AudioClip FreezeSound;
	/// <summary>
	/// Mirrors the TimesDiedSinceLastAd PlayerPrefs key, which carries the count across sessions.
	/// </summary>
	private int timesDiedSinceLastAd;
	public GameObject Earn;
	public GameObject Get;
	private bool adShown;
	public GameObject SocialIcons;
	// Use this for initialization
	void Start () {
		Get.SetActive(false);
		PlayerExplosion.SetActive(false);
		Explosion.SetActive(false);
		CoinExplode.SetActive(false);
		holdingSlowSpeed = normalFallSpeed / 3.5f;
		PlayerFrozen.SetActive(false);
		PlayerBoost.SetActive(false);
		PlayerBoostBack.SetActive(false);
		fallSpeed = normalFallSpeed;
		Sheild.SetActive(false);
		Guard.SetActive(false);
		VelocityIncreased.SetActive(false);
		SocialIcons.SetActive(false);
		// The banner starts fully transparent so its fade-in begins from alpha 0.
		VelocityIncreased.GetComponent<Renderer>().material.color = new Color(1f,1f,1f,0f);

		oldFixedDeltaTime = Time.fixedDeltaTime;
		PlayerScorch.SetActive(false);
		PlayerScorchParticles.SetActive(false);
		Frost.SetActive(false);
		BoostTrail.enabled = false;

		coinScoreText = CoinText.GetComponent<Text>();
		coinScoreText.text = "0";
		coinScoreMultiplierText = CoinMultiplier.GetComponent<Text>();
		coinScoreMultiplierText.text = "x "+coinScoreMultiplier.ToString();
		// Coins persist across runs through PlayerPrefs, so the label shows the saved total rather
		// than zero.
		coinScore = PlayerPrefs.GetInt ("CoinScore");
		coinScoreText.text = PlayerPrefs.GetInt("CoinScore").ToString();
		Explosion.transform.localScale = new Vector3(explosionScale, explosionScale, explosionScale);

	}
	
	/// <summary>
	/// Advances the coin pickup burst by one frame. The scale grows 7 units per second until it
	/// reaches 1.2, and the alpha falls 6 per second, so from the 0.8 set on pickup it is gone in
	/// about 0.13 seconds.
	/// </summary>
	void GetCoinExplode()
	{
		if(coinExploding)
		{
			CoinExplode.SetActive(true);
			CoinExplosionScale += Time.deltaTime*7;
			if(CoinExplosionScale<1.2)
			{
				CoinExplode.transform.localScale = new Vector3(CoinExplosionScale, CoinExplosionScale, CoinExplosionScale);
			} 
			CoinExplode.GetComponent<Renderer>().material.color = new Color(1f, 0.7f, 0f, CoinExplode.GetComponent<Renderer>().material.color.a - Time.deltaTime*6);
			
			// Once the burst is transparent it is hidden, and its scale and colour are reset so
			// the next pickup starts from the same state.
			if(CoinExplode.GetComponent<Renderer>().material.color.a<0)
			{
				CoinExplosionScale = 0;
				coinExploding = false;
				CoinExplode.SetActive(false);
				CoinExplode.transform.localScale = new Vector3(0.09785473f,0.09785473f,0.09785473f);
				CoinExplode.GetComponent<Renderer>().material.color = new Color(1f, 0.7f, 0f,0.4f);
			}
		}
	}
	/// <summary>
	/// Death burst advanced once per frame from Update while Dead is set. The scale grows 7 per
	/// second up to 1.2 and the dark red fades at 1.2 alpha per second; it never resets itself.
	/// </summary>
	void Explode()
	{
		
		Explosion.SetActive(true);
		explosionScale += Time.deltaTime*7;
		if(explosionScale<1.2)
		{
			Explosion.transform.localScale = new Vector3(explosionScale, explosionScale, explosionScale);
		} 
		Explosion.GetComponent<Renderer>().material.color = new Color(0.5f, 0f, 0f, Explosion.GetComponent<Renderer>().material.color.a - Time.deltaTime*1.2f);
	}
	
	void DisablePowerUps()
	{
		Sheild.SetActive(false);
	}

	
	/// <summary>
	/// Reached from Update only while dead is still false. It ends by setting dead, so the alive
	/// branch of Update, including this call, is skipped afterward.
	/// </summary>
	public void Died()
	{
		// The death count is kept in PlayerPrefs so it survives restarts. On the fourth death with
		// a rewarded video ready, the count resets to zero and Earn is shown.
		timesDiedSinceLastAd = PlayerPrefs.GetInt("TimesDiedSinceLastAd");
		timesDiedSinceLastAd+=1;
		PlayerPrefs.SetInt("TimesDiedSinceLastAd", timesDiedSinceLastAd);
		if(PlayerPrefs.GetString("SFX").Equals("yes"))
		{
			GetComponent<AudioSource>().PlayOneShot(DeathSound);
		}

		if(Advertisement.isReady("rewardedVideoZone") && timesDiedSinceLastAd>3)
		{
			timesDiedSinceLastAd = 0;
			PlayerPrefs.SetInt("TimesDiedSinceLastAd", timesDiedSinceLastAd);
			Earn.SetActive(true);
		}
		SocialIcons.SetActive(true);

		VelocityIncreased.SetActive(false);
		PlayerBoost.SetActive(false);
		Guard.SetActive(false);
		Sheild.SetActive(false);
		PlayerFrozen.SetActive(false);
		PlayerExplosion.SetActive(true);
		BoostTrail.enabled = false;
		Trails.BroadcastMessage("Enable");
		Trails.SetActive(true);
		GetComponent<Renderer>().material.color = new Color(0f,0f,0f,0f);
		dead = true;
		canMove = false;
		CoinMultiplier.SetActive(false);
		// Zeroing velocity and gravity freezes the body where it died, and the trigger collider
		// stops further solid collisions.
		this.transform.GetComponent<Rigidbody2D>().velocity = new Vector2(0,0);
		GetComponent<Rigidbody2D>().gravityScale = 0;
		PlayerPrefs.SetString("JustDied", "yes");
		DisablePowerUps();
		EnergyBar.SetActive(false);
		// Clears any slow motion left by a slow zone or a camera flip, so the death screen runs at
		// normal speed.
		Time.timeScale = 1;
		Time.fixedDeltaTime = oldFixedDeltaTime;
		GetComponent<PolygonCollider2D>().isTrigger = true;
		// Writes the death counter, the JustDied flag and the coin total to disk.
		PlayerPrefs.Save();
		
	}
	
	
	/// <summary>
	/// Hides the shield once PlayerSheild reports no time left.
	/// </summary>
	private void powerUpTimers()
	{
		if(Sheild.GetComponent<PlayerSheild>().GetSheildTime()<=0)
		{
			Sheild.SetActive(false);
		}
		
	}
	
	/// <summary>
	/// Makes the normal fall 1.5 faster. The slow speed is taken from the value before the change,
	/// so from -7 it becomes -2 while the normal speed becomes -8.5. It also starts the banner
	/// animation.
	/// </summary>
	private void IncreaseSpeed()
	{
		holdingSlowSpeed = normalFallSpeed/3.5f;
		velIncreaseAnim = true;
		normalFallSpeed-=1.5f;
	}
	/// <summary>
	/// Runs each frame while alive and refreshes the multiplier label. If a speed-up was flagged,
	/// it fades the banner in and out at 2 alpha per second and counts one blink per full fade-out;
	/// after two blinks it hides the banner and clears the flag.
	/// </summary>
	private void velocityIncreasedAnimation()
	{
		coinScoreMultiplierText.text = "x " +coinScoreMultiplier.ToString();
		if(velIncreaseAnim == true)
		{
			
			VelocityIncreased.SetActive(true);
			if(velIncreaseAlpha<1 && velIncreaseFadeIn==true)
			{
				velIncreaseAlpha+=Time.deltaTime*2;
				VelocityIncreased.GetComponent<Renderer>().material.color = new Color(1f,1f,1f, velIncreaseAlpha);
			}
			if(velIncreaseFadeIn==true && velIncreaseAlpha >= 1)
			{
				velIncreaseFadeIn = false;
			}
			if(velIncreaseAlpha>0 && velIncreaseFadeIn == false)
			{
				velIncreaseAlpha-= Time.deltaTime*2;
				VelocityIncreased.GetComponent<Renderer>().material.color = new Color(1f,1f,1f, velIncreaseAlpha);
			}
			if(velIncreaseFadeIn == false && velIncreaseAlpha <= 0)
			{
				velIncreaseFadeIn = true;
				velIncreaseBlinks+=1;
			}
			if(velIncreaseBlinks>=2)
			{
				velIncreaseBlinks = 0;
				velIncreaseAnim = false;
				VelocityIncreased.SetActive(false);
			}
		}  

	}
	/// <summary>
	/// Plays the rewardedVideoZone placement. Update notices Advertisement.isShowing and activates
	/// Get.
	/// </summary>
	void ShowAd()
	{
		Advertisement.Show("rewardedVideoZone"); 
		
		
	}
	// Update is called once per frame
	void Update () {
		// While Dead, any frame in which an ad is showing activates Get. adShown is set and
		// cleared within that same frame.
		if(Dead == true)
		{
			if(Advertisement.isShowing)
			{
				adShown = true;
			}
			if(adShown)
			{
				adShown = false;
				Get.SetActive(true);
			}
			Explode();
		
		}
		// Dying while flipped starts a flip, which turns the camera back toward upright.
		if(Dead == true && flipped == true)
		{
			flippingCamera = true;
		}

		if(coinExploding)
		{
			GetCoinExplode();
		}

		// The coin count is read back from PlayerPrefs every frame, so changes saved by other
		// objects are shown and counted on.
		coinScore = PlayerPrefs.GetInt("CoinScore");
		coinScoreText.text = PlayerPrefs.GetInt ("CoinScore").ToString();
		// The burst effects follow the player so they appear where it is.
		Explosion.transform.position = this.transform.position;
		CoinExplode.transform.position = this.transform.position;
		PlayerExplosion.transform.position = this.transform.position;
		if(dead == false)
		{
			
			velocityIncreasedAnimation();
			//constantly move the player down the screen
			if(transform.GetComponent<Rigidbody2D>().velocity.y<=fallSpeed)
			{
				// Caps the downward speed. With fallSpeed -7, a velocity of -10 is reset to -7,
				// while -3 is left for gravity to speed up.
				this.transform.GetComponent<Rigidbody2D>().velocity = new Vector2(0,fallSpeed);
			}

		
			
		
			
			//energy bar
			if(EnergyBar.activeSelf == true)
			{
				// Refills at 15 per second, only while not holding and only below 100.
				if(EnergyBar.GetComponent<EnergyBar>().Energy<100f && pressingDown == false)
				{
					EnergyBar.GetComponent<EnergyBar>().Energy+=Time.deltaTime*energyRefreshAmount;
				}
				// Holding slows the fall unless the player is in a slow zone or out of energy.
				// Draining to zero clamps the bar and drops pressingDown, so the normal speed
				// returns on this same frame.
				if(Input.GetMouseButton(0) == true && EnergyBar.GetComponent<EnergyBar>().Energy>0 && inSlowZone == false)
				{
					pressingDown = true;
					fallSpeed = holdingSlowSpeed;
					EnergyBar.GetComponent<EnergyBar>().Energy-=Time.deltaTime*energyDepleteAmount;
					if(EnergyBar.GetComponent<EnergyBar>().Energy<=0f)
					{
						EnergyBar.GetComponent<EnergyBar>().Energy = 0f;
						pressingDown = false;
					}
				}
				
			}
			if(Input.GetMouseButtonUp(0)==true)
			{
				pressingDown = false;
				
			}

			//continue movement check;
			powerUpTimers();
			// HandleSpeedUp runs after the press check and overwrites fallSpeed while isSpeeding.
			HandleSpeedUp();
			
			// Normal speed is restored only when no state (slow zone, speeding, pressing, iced)
			// claims fallSpeed.
			if(inSlowZone == false && isSpeeding == false && pressingDown == false && iced == false)
			{
				fallSpeed = normalFallSpeed;
			}
			
			// Counts the guard debounce down after a hit. guardTimer stays at or below zero until
			// the next counted hit resets it to 0.2.
			if(guardDown == true)
			{
				guardTimer-=Time.deltaTime;
				if(guardTimer<=0)
				{
					guardDown = false;
				}
			}
			
			// Frozen players fall at the slow speed. The freeze sound plays only on the frame
			// Frost first becomes active.
			if(iced == true && pressingDown == false)
			{
				if(Frost.activeInHierarchy == false && PlayerPrefs.GetString("SFX").Equals("yes"))
				{
					GetComponent<AudioSource>().PlayOneShot(FreezeSound);
				}
				Frost.SetActive(true);
				PlayerFrozen.SetActive(true);
				fallSpeed = holdingSlowSpeed;
				
			}
			else
			{
				PlayerFrozen.SetActive(false);
			}
			
			// Frost reports the end of a freeze through its melted flag. The flag is cleared here
			// so the next ice hit starts fresh.
			if(Frost.GetComponent<Frost>().melted == true)
			{
				iced = false;
				Frost.GetComponent<Frost>().melted = false;
				Frost.SetActive(false);
			}
			
			
			// This runs after HandleSpeedUp, so its collider setting is the one kept for the
			// frame. While pressing or speeding, the collider is a trigger, so blockers and lasers
			// raise no OnCollisionEnter2D, and the boost visuals replace the normal trails.
			if(pressingDown == false && isSpeeding == false)
			{
				BoostTrail.enabled = false;
				PlayerBoost.SetActive(false);
				PlayerBoostBack.SetActive(false);
				this.GetComponent<Collider2D>().isTrigger = false;
				
				Trails.SetActive(true);
			}
			else
			{
				GetComponent<Collider2D>().isTrigger = true;
				PlayerBoost.SetActive(true);
				Trails.BroadcastMessage("Disable");
				Trails.SetActive(false);
				BoostTrail.enabled = true;
				
			}
			
			
			//check if dead continue
			if(Dead == true)
			{
				Died();
				
			}
			else
			{
				// JustDied is "no" on every living frame and becomes "yes" only in Died.
				PlayerPrefs.SetString("JustDied", "no");
			}
			
		}
		
		//camera flip

		if(flippingCamera == true)
		{
			// Forward flip: the angle grows by 1000 times the scaled frame time, which the 0.1
			// time scale set here turns into about 100 degrees per real second.
			if(flipped==false)
			{
				cameraFlipAngle+=Time.deltaTime*1000;
				Time.timeScale = 0.1f;
				Time.fixedDeltaTime = 0.001f;
				Camera.main.transform.localRotation = Quaternion.EulerAngles(0,0,cameraFlipAngle * Mathf.Deg2Rad);
			}
			if(flipped == true)
			{
				cameraFlipAngle-= Time.deltaTime*1000;
				Time.timeScale = 0.1f;
				Time.fixedDeltaTime = 0.001f;
				Camera.main.transform.localRotation = Quaternion.EulerAngles(0,0,cameraFlipAngle * Mathf.Deg2Rad);
			}
			// Passing 180 ends a forward flip in the flipped state. Going below 0 or above 360
			// ends the flip upright and zeroes the camera roll.
			if(cameraFlipAngle>180)
			{
				flipped = true;
				Time.timeScale = 1;
				Time.fixedDeltaTime = oldFixedDeltaTime;
				flippingCamera = false;
			}
			if(cameraFlipAngle<0 || cameraFlipAngle>360)
			{
				flipped = false;
				Time.timeScale = 1;
				Time.fixedDeltaTime = oldFixedDeltaTime;
				flippingCamera = false;
				Camera.main.transform.localRotation = Quaternion.EulerAngles(0,0,0);
				
			}
		}
		// Outside a flip the angle is snapped to exactly 0 or 180, so any overshoot past 180 does
		// not persist.
		if(flippingCamera == false)
		{
			if(flipped == true)
			{
				cameraFlipAngle = 180;
			}
			if(flipped == false)
			{
				cameraFlipAngle = 0;
			}
		}
		// Quaternion.EulerAngles takes radians, hence the conversion from degrees.
		Camera.main.transform.localRotation = Quaternion.EulerAngles(0,0,cameraFlipAngle * Mathf.Deg2Rad);
	}
	/// <summary>
	/// While isSpeeding, fallSpeed becomes speedingFallSpeed times 1.5 times the normal speed's
	/// size (with -7 that is -20 * 10.5 = -210), the velocity is held at -20, and speed trails
	/// replace the normal trails. Otherwise the collider is made solid again and the normal trails
	/// return unless the player is wrapping sides.
	/// </summary>
	private void HandleSpeedUp()
	{
		if(isSpeeding == true)
		{
			fallSpeed = speedingFallSpeed*(-normalFallSpeed*1.5f);
			if(GetComponent<Rigidbody2D>().velocity.y!=speedingFallSpeed)
			{
				this.transform.GetComponent<Rigidbody2D>().velocity = new Vector3(0, speedingFallSpeed);
			}
			Trails.BroadcastMessage("Disable");
			Trails.SetActive(false);
			SpeedTrail.enabled = true;
			SpeedTrailGlow.enabled = true;
			// The timer is checked before it is advanced, so the boost ends on the first frame
			// after speedUpTime exceeds 1.5 seconds.
			if(speedUpTime>maxSpeedUpTime)
			{
				isSpeeding = false;
				speedUpTime = 0;
			}
			GetComponent<Collider2D>().isTrigger = true;
			speedUpTime+=Time.deltaTime;
		}
		else
		{
			GetComponent<Collider2D>().isTrigger = false;
			// switchingSides is set by MovePlayer and keeps the trails off while the player is
			// being wrapped. Any exception from the broadcast is caught and ignored, so Trails is
			// still shown.
			if(switchingSides==false && Trails)
			{
				try
				{
					Trails.BroadcastMessage("Enable");
				}
				catch
				{
					
				}
				Trails.SetActive(true);
			}
			SpeedTrail.enabled = false;
			SpeedTrailGlow.enabled = false;
			
		}
		
	}
	public float GetFallSpeed()
	{
		return fallSpeed;
	}
	public float GetNormalFallSpeed()
	{
		return normalFallSpeed;
	}
	/// <summary>
	/// Blockers and lasers are ignored while the shield is active or the button is held.
	/// </summary>
	void OnCollisionEnter2D(Collision2D coll)
	{	
		if(coll.gameObject.tag.Equals("blocker") || coll.gameObject.tag.Equals("laser"))
		{
			if(Sheild.activeInHierarchy == false && pressingDown == false)
			{
				// With the guard up, a hit sets guardDown and costs a life only if the 0.2 second
				// debounce has run out. Lives go 3, 2, 1, 0; the hit that takes them to -1 drops
				// the guard and falls through to the death check, so the fourth counted hit kills.
				if(guardActive == true)
				{
					guardDown = true;
					if(guardTimer<=0)
					{
						guardLives--;
						guardTimer = 0.2f;
					}
					Guard.GetComponent<PlayerGuard>().LifeDown(guardLives);
					if(guardLives<0)
					{
						guardActive = false;
					}
					else
					{
						if(PlayerPrefs.GetString("SFX").Equals("yes"))
						{
							GetComponent<AudioSource>().PlayOneShot(GuardDownSound);
						}
					}
				}
				if(guardActive == false)
				{
					Dead = true;
					//distinguishes between laser and block collision
					if(coll.gameObject.tag.Equals("laser"))
					{
						// A laser death hides the player's body, back and glow and shows the
						// scorch effect, whose particles are set not to loop.
						canMove = false;
						GetComponent<Renderer>().material.color = new Color(0f,0f,0f,0f);
						PlayerBack.GetComponent<Renderer>().material.color = new Color(0f,0f,0f,0f);
						PlayerGlow.GetComponent<Renderer>().material.color = new Color(0f,0f,0f,0f);
						PlayerScorch.SetActive(true);
						PlayerScorchParticles.SetActive(true);
						PlayerScorchParticles.GetComponent<ParticleSystem>().loop = false;
					}
					
				}
			}
		}
		// Contact with slowVelocity zeroes the velocity.
		if(coll.gameObject.tag.Equals("slowVelocity"))
		{
			this.transform.GetComponent<Rigidbody2D>().velocity = new Vector2(0,0);
		}
		// The glass sound plays at full volume, and the source volume stays at 1 for later sounds.
		if(coll.gameObject.tag.Equals("HighScoreSingleLine"))
		{
			if(PlayerPrefs.GetString("SFX").Equals("yes"))
			{
				GetComponent<AudioSource>().volume = 1;
				GetComponent<AudioSource>().PlayOneShot(GlassBreak);
			}
		}
	}
	/// <summary>
	/// Adds 10 coins to the saved total and hides both the Earn and Get objects.
	/// </summary>
	void GiveAmount()
	{
		coinScore+=10;
		PlayerPrefs.SetInt("CoinScore", coinScore);
		Get.SetActive(false);
		Earn.SetActive(false);
	}
	/// <summary>
	/// Trigger zones only set state here; Update applies that state on the following frames.
	/// </summary>
	void OnTriggerEnter2D(Collider2D coll)
	{
		if(coll.gameObject.tag.Equals("DeathZone"))
		{
			if(Dead == false)
				Dead = true;
		}
		
		// A slow zone runs the game at a tenth of normal speed with a 1 ms fixed step until
		// OnTriggerExit2D restores both.
		if(coll.gameObject.tag.Equals("slowZone"))
		{
			if(!Dead)
			{
				inSlowZone = true;
				Time.timeScale = 0.1f;
				Time.fixedDeltaTime = 0.001f;
			}
		}
		if(coll.gameObject.tag.Equals("speedZone"))
		{
			isSpeeding = true;
			if(PlayerPrefs.GetString("SFX").Equals("yes"))
			{
				GetComponent<AudioSource>().PlayOneShot(SpeedUpSound);
			}
		}
		//ice collider
		if(coll.gameObject.tag.Equals("iceCollider"))
		{
			// Ice only takes hold when the button is not held and the player is not speeding.
			if(Input.GetMouseButton(0) == false && pressingDown == false && isSpeeding == false)
			{
				Frost.GetComponent<Frost>().melted = false;
				iced = true;
			}
		}
		
		
		//powerups and coins
		if(coll.gameObject.tag.Equals("coin"))
		{
			// A coin adds the multiplier (1 by default) and saves the total at once. It then
			// restarts the pickup burst from its small scale at alpha 0.8.
			Destroy(coll.gameObject);
			coinScore+=1*coinScoreMultiplier;
			PlayerPrefs.SetInt("CoinScore", coinScore);
			CoinExplode.SetActive(true);
			CoinExplode.transform.localScale = new Vector3(0.09785473f,0.09785473f,0.09785473f);
			CoinExplode.GetComponent<Renderer>().material.color = new Color(1f, 0.7f, 0f,0.8f);
			coinExploding = true;
			if(PlayerPrefs.GetString("SFX").Equals("yes"))
			{
				GetComponent<AudioSource>().PlayOneShot(CoinPickUpSound);
			}
			
		}
		if(coll.gameObject.tag.Equals("sheild"))
		{
			Sheild.GetComponent<PlayerSheild>().Pickup();
			Destroy(coll.gameObject);
		}
		
		if(coll.gameObject.tag.Equals("guard"))
		{
			// Guard pickups apply only below 3 lives, so a full guard leaves the pickup in the
			// scene.
			if(guardLives<3)
			{
				guardActive = true;
				guardLives = 3;
				Guard.GetComponent<PlayerGuard>().Pickup();
				Guard.GetComponent<PlayerGuard>().LifeDown(guardLives);
				Guard.GetComponent<PlayerGuard>().animate();
				Destroy(coll.gameObject);
			}

		}
		// Only starts the flip; Update chooses the direction from flipped.
		if(coll.gameObject.tag.Equals ("flip"))
		{
			flippingCamera = true;
		}
		
	}
	void OnTriggerExit2D(Collider2D coll)
	{
		if(coll.gameObject.tag.Equals("slowZone"))
		{
			inSlowZone = false;
			// Leaving a slow zone restores the normal fall speed and the time settings at once.
			fallSpeed = normalFallSpeed;
			Time.timeScale = 1;
			Time.fixedDeltaTime = oldFixedDeltaTime;
		}
	}
	/// <summary>
	/// Moves the player along x from tilt and the arrow keys, with the direction reversed while the
	/// camera is flipped, and wraps it across the screen edge.
	/// </summary>
	public void MovePlayer(int speedKey)
	{
		if(canMove == true)
		{
			// acceleration = (speedKey + 0.1) / 0.2. For example, speedKey 1 gives 5.5, so an
			// arrow key moves the player 55 units per second.
			float acceleration = (speedKey + 0.1f)/0.2f;
			if(Input.acceleration.x>0)
			{
				if(transform.position.x<=4.5f)
				{
					if(flipped == false)
					{
						transform.position += new Vector3(Time.deltaTime * Input.acceleration.x * acceleration, 0f,0f );
					}
					else
					{
						transform.position -= new Vector3(Time.deltaTime * Input.acceleration.x * acceleration, 0f,0f );
					}
				}
			}
			if(Input.acceleration.x<0)
			{
				if(transform.position.x>=-4.5f)
				{
					if(flipped == false)
					{
						transform.position += new Vector3(Time.deltaTime * Input.acceleration.x * acceleration, 0f,0f );
					}
					else
					{
						transform.position -= new Vector3(Time.deltaTime * Input.acceleration.x * acceleration, 0f,0f );
					}
				}
			}
			if(Input.GetKey(KeyCode.RightArrow))
			{
				if(flipped == false)
				{
					transform.position+=new Vector3(Time.deltaTime*10f * acceleration, 0f,0f);
				}
				else
				{
					transform.position+=new Vector3(-Time.deltaTime*10f * acceleration, 0f,0f);
				}
			}
			if(Input.GetKey(KeyCode.LeftArrow))
			{
				if(flipped == false)
				{
					transform.position+=new Vector3(-Time.deltaTime*10f * acceleration, 0f,0f);
				}
				else
				{
					transform.position+=new Vector3(+Time.deltaTime*10f * acceleration, 0f,0f);
				}
			}
			
			
			// Past x = 3 the player jumps to -3, and past -3 it jumps to 3. Trail times are set to
			// zero so no streak is drawn across the screen, and switchingSides keeps HandleSpeedUp
			// from re-enabling the trails while it is set.
			if(transform.position.x>3)
			{
				transform.position = new Vector3(-3f, transform.position.y, transform.position.z);
				Trails.BroadcastMessage("TimeZero");
				BoostTrail.time = 0;
				switchingSides= true;
				
			}
			else if(transform.position.x<-3)
			{
				transform.position = new Vector3(3f, transform.position.y, transform.position.z);
				Trails.BroadcastMessage("TimeZero");
				BoostTrail.time = 0;
				switchingSides = true;
			}
			else
			{
				// Back within bounds, the trails get their normal 0.2 second length again.
				if(Trails)
				{
					Trails.BroadcastMessage("TimeNorm");
					Trails.BroadcastMessage("Enable");
				}
				BoostTrail.time = 0.2f;
				switchingSides = false;
			}
		}
	}
	
}
