/*
 * Drives the falling player. Update caps downward velocity at fallSpeed, trades energy for a
 * slower fall while the mouse is held, runs the speed-zone, frost, guard and camera-flip states,
 * and turns the public Dead flag into a single call to Died. Collision and trigger callbacks set
 * that state (zones, coins, shield and guard pickups, deadly hits), and Update acts on it in later
 * frames. The public MovePlayer takes a speed key, steers sideways by tilt or arrow keys and wraps
 * at x = ±3. Coin totals and the death counter for rewarded ads persist in PlayerPrefs, and
 * several paths slow and restore Time.timeScale and fixedDeltaTime.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class MainPlayer : MonoBehaviour {

    /// <summary>
    /// Set by deadly collisions and triggers; Update then calls Died once, and while it stays true
    /// it runs the explosion and ad-reward checks every frame.
    /// </summary>
    public bool Dead;
    /// <summary>
    /// Velocities are negative for downward motion; holdingSlowSpeed is recomputed from
    /// normalFallSpeed in Start, so its initializer does not survive.
    /// </summary>
    private float normalFallSpeed = -7f, speedingFallSpeed = -20f, speedBoost = -12f, holdingSlowSpeed = -2f;
    /// <summary>
    /// Cap on downward speed: Update sets any velocity.y at or below it back to it, so with -7 a
    /// body falling at -9 is set to -7.
    /// </summary>
    private float fallSpeed;
    private bool inSlowZone;
    public bool isSpeeding;
    public GameObject Sheild, Guard;
    public GameObject PlayerGlow;
    public TrailRenderer SpeedTrail, SpeedTrailGlow, BoostTrail;
    public GameObject PlayerBack;
    public GameObject PlayerScorch, PlayerScorchParticles;
    public GameObject PlayerFrozen, PlayerBoost, PlayerBoostBack;
    public GameObject EnergyBar, PlayerExplosion, Frost;
    public GameObject Trails, Explosion, CoinExplode;
    public GameObject VelocityIncreased;
    private float velIncreaseAlpha;
    private bool velIncreaseAnim;
    private bool velIncreaseFadeIn = true;
    private int velIncreaseBlinks;
    /// <summary>
    /// speedUpTime counts seconds spent speeding; HandleSpeedUp ends speeding once it exceeds
    /// maxSpeedUpTime.
    /// </summary>
    private float speedUpTime, maxSpeedUpTime = 1.5f;
    private bool pressingDown;
    private bool switchingSides;
    private float oldFixedDeltaTime;
    /// <summary>
    /// Guard state: guardLives is set to 3 on pickup; guardTimer is a 0.2 s grace during which
    /// further contacts cost no life, and guardDown means that timer is running.
    /// </summary>
    private int guardLives;
    private bool guardActive;
    private float guardTimer = 0.2f;
    private bool guardDown = true;
    private bool iced;
    public bool canMove = true;
    private float energyDepleteAmount = 40f, energyRefreshAmount = 15f;
    private int coinScore;
    public int coinScoreMultiplier = 1;
    public GameObject CoinText, CoinMultiplier;
    private Text coinScoreText, coinScoreMultiplierText;
    private float timeAlive;
    private float cameraFlipAngle;
    private bool flippingCamera;
    private bool flipped;
    /// <summary>
    /// Private latch separate from the public Dead: once Died sets it, the movement block in Update
    /// stops running, so Died is not repeated.
    /// </summary>
    private bool dead;
    private float explosionScale = 0.1f, CoinExplosionScale = 0.1f;
    private bool coinExploding;

    public AudioClip GlassBreak, CoinPickUpSound, DeathSound, SpeedUpSound, GuardDownSound, FreezeSound;
    
    private int timesDiedSinceLastAd;
    public GameObject Earn, Get;
    /// <summary>
    /// Latched when an ad is seen on screen after death; Update then reveals Get and clears it.
    /// </summary>
    private bool adShown;
    public GameObject SocialIcons;

	// Use this for initialization
	void Start () {
        
        Get.SetActive(false);
        PlayerExplosion.SetActive(false);
        Explosion.SetActive(false);
        CoinExplode.SetActive(false);
        


        // The slow holding speed is a fixed fraction of the normal fall: -7 / 3.5 = -2.
        holdingSlowSpeed = normalFallSpeed / 3.5f;

        PlayerFrozen.SetActive(false);
        PlayerBoost.SetActive(false);
        PlayerBoostBack.SetActive(false);
        fallSpeed = normalFallSpeed;

        Sheild.SetActive(false);
        Guard.SetActive(false);
        VelocityIncreased.SetActive(false);
        SocialIcons.SetActive(false);
        VelocityIncreased.GetComponent<Renderer>().material.color = new Color(1, 1, 1, 0);
        // Stored before any slow-down so Died, OnTriggerExit2D and the camera flip can put the
        // physics step back.
        oldFixedDeltaTime = Time.fixedDeltaTime;
        PlayerScorch.SetActive(false);
        PlayerScorchParticles.SetActive(false);
        Frost.SetActive(false);
        BoostTrail.enabled = false;
        
        coinScoreText = CoinText.GetComponent<Text>();
        coinScoreText.text = "0";

        coinScoreMultiplierText = CoinMultiplier.GetComponent<Text>();
        coinScoreMultiplierText.text = "x " + coinScoreMultiplier.ToString();

        // PlayerPrefs.GetInt returns 0 when the key is missing, so a first run starts at zero
        // coins; later runs continue from the saved total.
        coinScore = PlayerPrefs.GetInt("CoinScore");

        coinScoreText.text = PlayerPrefs.GetInt("CoinScore").ToString();
        
        Explosion.transform.localScale = new Vector3(explosionScale, explosionScale, explosionScale);


    }

    /// <summary>
    /// Animates the coin burst started in OnTriggerEnter2D: scale grows 7 per second while below
    /// 1.2 and alpha drops 6 per second, so from alpha 0.8 it ends after about 0.13 s at a scale
    /// near 1.03.
    /// </summary>
    void GetCoinExplode()
    {
        if(coinExploding == true)
        {
            CoinExplode.SetActive(true);
            CoinExplosionScale += Time.deltaTime * 7;
            if (CoinExplosionScale < 1.2)
            {
                CoinExplode.transform.localScale = new Vector3(CoinExplosionScale, CoinExplosionScale, CoinExplosionScale);
            }
            CoinExplode.GetComponent<Renderer>().material.color = new Color(1, 0.7f, 0, CoinExplode.GetComponent<Renderer>().material.color.a - Time.deltaTime * 6);

            // Once faded out, the burst is hidden and its scale and color reset so the next pickup
            // starts from a known state.
            if (CoinExplode.GetComponent<Renderer>().material.color.a < 0)
            {
                CoinExplosionScale = 0;
                coinExploding = false;
                CoinExplode.SetActive(false);

                CoinExplode.transform.localScale = new Vector3(0.09785473f, 0.09785473f, 0.09785473f);
                CoinExplode.GetComponent<Renderer>().material.color = new Color(1, 0.7f, 0, 0.4f);
            }
        }            
    }

    /// <summary>
    /// Runs every frame while Dead is true: the death burst grows 7 per second until it passes 1.2
    /// and fades by 1.2 alpha per second; nothing here resets it.
    /// </summary>
    void Explode()
    {
        Explosion.SetActive(true);

        explosionScale += Time.deltaTime * 7;
        if (explosionScale < 1.2)
        {
            Explosion.transform.localScale = new Vector3(explosionScale, explosionScale, explosionScale);
        }
        Explosion.GetComponent<Renderer>().material.color = new Color(0.5f, 0, 0, Explosion.GetComponent<Renderer>().material.color.a - Time.deltaTime * 1.2f);
    }

    void DisablePowerUps()
    {
        Sheild.SetActive(false);
    }

    /// <summary>
    /// Reached from Update on the first frame Dead is seen while the private dead is still false.
    /// Hides power-ups and boost visuals, stops the body, makes the player transparent, restores
    /// normal time in case a slow zone or camera flip left it at 0.1, and saves PlayerPrefs.
    /// </summary>
    public void Died()
    {

        // The counter rises by one per death, so the ad is offered on the fourth death after a
        // reset (4 > 3).
        timesDiedSinceLastAd = PlayerPrefs.GetInt("TimesDiedSinceLastAd");

        timesDiedSinceLastAd++;

        PlayerPrefs.SetInt("TimesDiedSinceLastAd", timesDiedSinceLastAd);

        if (PlayerPrefs.GetString("SFX").Equals("yes"))
        {
            GetComponent<AudioSource>().PlayOneShot(DeathSound);
        }

        // The reward prompt appears only if that ad zone is ready; otherwise the raised counter
        // stays saved and the test repeats on the next death.
        if (Advertisement.isReady("rewardedVideoZone") && timesDiedSinceLastAd >3)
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
        PlayerFrozen.SetActive (false);
        PlayerExplosion.SetActive(true);
        BoostTrail.enabled = false;
        Trails.BroadcastMessage("Enable");
        Trails.SetActive(true);
        GetComponent<Renderer>().material.color = new Color(0, 0, 0, 0);
        dead = true;
        canMove = false;
        CoinMultiplier.SetActive(false);
        transform.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        GetComponent<Rigidbody2D>().gravityScale = 0f;

        // Update writes no to this key on every live frame, so it reads yes only after death.
        PlayerPrefs.SetString("JustDied", "yes");

        DisablePowerUps();
        EnergyBar.SetActive(false);
        Time.timeScale = 1.0f;
        Time.fixedDeltaTime = oldFixedDeltaTime;
        // With the collider a trigger, the body no longer makes solid contacts, so
        // OnCollisionEnter2D stops firing for it.
        GetComponent<PolygonCollider2D>().isTrigger = true;
        // Flushes the death counter, coin total and JustDied flag to storage.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Hides the shield once PlayerSheild reports its time has run out.
    /// </summary>
    void powerUpTimers()
    {
        if (Sheild.GetComponent<PlayerSheild>().GetSheildTime() <= 0f)
        {
            Sheild.SetActive(false);
        }
    }

    /// <summary>
    /// Speeds the fall by 1.5 per call; holdingSlowSpeed is taken from the value before the change,
    /// so it trails one step behind (-7 gives -2 while normal becomes -8.5). Also starts the
    /// two-blink notice.
    /// </summary>
    void IncreaseSpeed()
    {
        holdingSlowSpeed = normalFallSpeed / 3.5f;
        velIncreaseAnim = true;
        normalFallSpeed -= 1.5f;
    }

    /// <summary>
    /// Blinks the velocity notice: alpha rises 2 per second to 1, falls back to 0, and after two
    /// full blinks (about two seconds) the notice hides. Also refreshes the multiplier label on
    /// every call.
    /// </summary>
    void velocityIncreasedAnimation()
    {
        coinScoreMultiplierText.text = "x " + coinScoreMultiplier.ToString();
        if (velIncreaseAnim)
        {
            VelocityIncreased.SetActive(true);
            if (velIncreaseAlpha < 1 && velIncreaseFadeIn)
            {
                velIncreaseAlpha += Time.deltaTime * 2f;
                VelocityIncreased.GetComponent<Renderer>().material.color = new Color(1, 1, 1, velIncreaseAlpha);
            }

            if (velIncreaseFadeIn && velIncreaseAlpha >= 1)
            {
                velIncreaseFadeIn = false;
            }

            if (velIncreaseAlpha > 0 && !velIncreaseFadeIn)
            {
                velIncreaseAlpha -= Time.deltaTime * 2f;
                VelocityIncreased.GetComponent<Renderer>().material.color = new Color(1, 1, 1, velIncreaseAlpha);
            }

            if (!velIncreaseFadeIn && velIncreaseAlpha <= 0)
            {
                velIncreaseFadeIn = true;
                velIncreaseBlinks++;
            }

            if (velIncreaseBlinks >= 2)
            {
                velIncreaseBlinks = 0;
                velIncreaseAnim = false;
                VelocityIncreased.SetActive(false);
            }
        }
    }

    void ShowAd()
    {
        Advertisement.Show("rewardedVideoZone", null);
    }

    // Update is called once per frame
    void Update () {

        // After death, an ad seen on screen sets adShown, which reveals Get and clears itself in
        // the same frame.
        if (Dead)
        {
            if (Advertisement.isShowing){
                        adShown = true;
            }
            if (adShown)
            {
                adShown = false;
                Get.SetActive(true);
            }
            Explode();
        }
        
        // If the camera is upside down at death, the flip runs backwards toward 0 degrees.
        if(Dead && flipped)
        {
            flippingCamera = true;
        }

        if (coinExploding == true)
        {
            GetCoinExplode();
        }
        

        // The label reads the saved total each frame, so changes written to PlayerPrefs by pickups
        // or GiveAmount show up without further calls.
        coinScoreText.text = PlayerPrefs.GetInt("CoinScore").ToString();
        Explosion.transform.position = transform.position;
        CoinExplode.transform.position = transform.position;
        PlayerExplosion.transform.position = transform.position;
	    //move the player if the game isnt over

	    if(dead == false)
	    {
            
            velocityIncreasedAnimation();
            // Velocity is only capped, never raised: gravity speeds the fall until it reaches
            // fallSpeed.
            if (transform.GetComponent<Rigidbody2D>().velocity.y <= fallSpeed)
            {
                transform.GetComponent<Rigidbody2D>().velocity = new Vector2(0, fallSpeed);
            }

            if (EnergyBar.activeSelf)
            {
                // Energy refills 15 per second when not holding; the test comes before the add, so
                // it can end slightly above 100.
                if (EnergyBar.GetComponent<EnergyBar>().Energy < 100 && !pressingDown)
                {
                    EnergyBar.GetComponent<EnergyBar>().Energy += Time.deltaTime * energyRefreshAmount;
                }



                // Holding drains 40 per second and switches to the slow speed, so 100 energy lasts
                // 2.5 s; inside a slow zone holding does nothing. At 0 energy is clamped and
                // pressingDown clears, and the Energy > 0 test keeps holding off until some energy
                // refills.
                if (Input.GetMouseButton(0) && EnergyBar.GetComponent<EnergyBar>().Energy > 0 && !inSlowZone)
                 {
                     pressingDown = true;
                     fallSpeed = holdingSlowSpeed;
                     EnergyBar.GetComponent<EnergyBar>().Energy -= Time.deltaTime * energyDepleteAmount;
                     if (EnergyBar.GetComponent<EnergyBar>().Energy <= 0)
                 {
                         EnergyBar.GetComponent<EnergyBar>().Energy = 0;
                         pressingDown = false;
                     }
                }
            }

			// Releasing ends holding; a button still held sets pressingDown again next frame while
			// energy remains.
			if (Input.GetMouseButtonUp (0)) {
				pressingDown = false;
			}



            powerUpTimers();
            // Runs after the hold logic so a speed zone overrides fallSpeed; the reset below to
            // normal speed applies only when no mode is active.
            HandleSpeedUp();

            if(inSlowZone == false && isSpeeding == false && pressingDown == false && iced == false)
            {
                fallSpeed = normalFallSpeed;
            }

            
            // Counts down the 0.2 s guard grace after a hit; once it ends, the next blocker
            // contact costs a life.
            if (guardDown)
            {
                guardTimer -= Time.deltaTime;
                if(guardTimer <= 0)
                {
                    guardDown = false;
                }
            }
            

            // Frost slows the fall only while not holding; the freeze sound plays on the frame
            // Frost first becomes active.
            if (iced == true && pressingDown == false)
            {
                if (Frost.activeInHierarchy == false && PlayerPrefs.GetString("SFX").Equals("yes"))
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

            

            // Frost sets melted itself; clearing it here ends the iced state and rearms the flag.
            if (Frost.GetComponent<Frost>().melted == true)
            {
                iced = false;
                Frost.GetComponent<Frost>().melted = false;
                Frost.SetActive(false);
            }

            // While holding or speeding the collider is a trigger and boost visuals replace the
            // normal trails. This runs after HandleSpeedUp and overrides the trigger setting it
            // made.
            if (pressingDown == false && isSpeeding == false)
            {
                BoostTrail.enabled = false;
                PlayerBoost.SetActive(false);
                PlayerBoostBack.SetActive(false);
                GetComponent<Collider2D>().isTrigger = false;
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

            
            // Died sets dead, so this branch calls it only once.
            if (Dead)
            {
                
                
                Died();

            }
            else
            {
                PlayerPrefs.SetString("JustDied", "no");
            }
	    }
        

        // The angle moves 1000 degrees per scaled second while time runs at 0.1, so a half turn
        // takes about 1.8 real seconds. Passing 180 ends a flip; going below 0 or past 360 ends an
        // unflip and sets the camera upright. Either end restores time scale and physics step.
        if(flippingCamera == true)
        {
            if (flipped == false)
            {
                cameraFlipAngle += Time.deltaTime * 1000;
                Time.timeScale = 0.1f;
                Time.fixedDeltaTime = 0.001f;
                Camera.main.transform.localRotation = Quaternion.EulerAngles(0, 0, Mathf.Deg2Rad * cameraFlipAngle);
            }
            if (flipped == true)
            {
                cameraFlipAngle -= Time.deltaTime * 1000;
                Time.timeScale = 0.1f;
                Time.fixedDeltaTime = 0.001f;
                Camera.main.transform.localRotation = Quaternion.EulerAngles(0, 0, Mathf.Deg2Rad * cameraFlipAngle);
            }
            if (cameraFlipAngle > 180)
            {
                flipped = true;
                Time.timeScale = 1.0f;
                Time.fixedDeltaTime = oldFixedDeltaTime;
                flippingCamera = false;
            }
            if (cameraFlipAngle < 0 || cameraFlipAngle > 360)
            {
                flipped = false;
                Time.timeScale = 1.0f;
                Time.fixedDeltaTime = oldFixedDeltaTime;
                flippingCamera = false;
                Camera.main.transform.localRotation = Quaternion.EulerAngles(0, 0, 0);
            }
        }

        // When not flipping, the angle snaps to exactly 0 or 180 so the line below holds the
        // camera still.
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
        // Quaternion.EulerAngles takes radians, hence the Deg2Rad conversion.
        Camera.main.transform.localRotation = Quaternion.EulerAngles(0, 0, Mathf.Deg2Rad * cameraFlipAngle);
        
    }

    /// <summary>
    /// Speed-zone mode forces velocity to speedingFallSpeed (-20) and sets fallSpeed to
    /// speedingFallSpeed * -(normalFallSpeed * 1.5); with -7 that is -20 * 10.5 = -210, so the cap
    /// in Update leaves the -20 velocity alone. Speeding ends once speedUpTime passes 1.5 s, and
    /// the timer resets.
    /// </summary>
    void HandleSpeedUp()
    {
        if(isSpeeding)
        {
            fallSpeed = speedingFallSpeed * -(normalFallSpeed * 1.5f);
            if(transform.GetComponent<Rigidbody2D>().velocity.y != speedingFallSpeed)
            {
                transform.GetComponent<Rigidbody2D>().velocity = new Vector3(0, speedingFallSpeed);
            }

            Trails.BroadcastMessage("Disable");
            Trails.SetActive(false);
            SpeedTrail.enabled = true;
            SpeedTrailGlow.enabled = true;

            if(speedUpTime > maxSpeedUpTime)
            {
                isSpeeding = false;
                speedUpTime = 0f;
            }
            GetComponent<Collider2D>().isTrigger = true;
            speedUpTime += Time.deltaTime;
        }
        else
        {
            GetComponent<Collider2D>().isTrigger = false;
            // Normal trails return only when not wrapping sides; MovePlayer sets switchingSides on
            // the frame it moves the player to the other edge.
            if(switchingSides == false && Trails)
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

    /// <summary>
    /// Returns whichever cap is active: slow, speed-zone or normal.
    /// </summary>
    public float GetFallSpeed()
    {
        return fallSpeed;
    }

    public float GetNormalFallSpeed()
    {
        return normalFallSpeed;
    }

    /// <summary>
    /// Blockers and lasers kill only when no shield is active and the player is not holding. An
    /// active guard absorbs hits, losing a life only when the 0.2 s grace has run out, so contacts
    /// close together count once. From 3 lives the fourth counted hit drops lives below 0, turns
    /// the guard off, and the check below then kills on that same contact.
    /// </summary>
    void OnCollisionEnter2D(Collision2D coll)
    {
        //hit a death zone
        if (coll.gameObject.tag == "blocker" || coll.gameObject.tag == "laser")
        {
            if (Sheild.activeInHierarchy == false && pressingDown == false)
            {
                if (guardActive == true)
                {
                    guardDown = true;

                    if (guardTimer <= 0)
                    {
                        guardLives--;
                        guardTimer = 0.2f;
                    }


                    // LifeDown receives the new count, including -1 on the hit that breaks the
                    // guard.
                    Guard.GetComponent<PlayerGuard>().LifeDown(guardLives);
                    if (guardLives < 0)
                    {
                        guardActive = false;
                    }
                    else
                    {
                        if (PlayerPrefs.GetString("SFX").Equals("yes"))
                        {
                            GetComponent<AudioSource>().PlayOneShot(GuardDownSound);
                        }
                    }
                }

                if (guardActive == false)
                {
                    Dead = true;

                    // A laser death hides the player sprites and shows a scorch effect whose
                    // particles do not loop.
                    if (coll.gameObject.tag == "laser")
                    {
                        canMove = false;
                        GetComponent<Renderer>().material.color = new Color(0, 0, 0, 0);
                        PlayerBack.GetComponent<Renderer>().material.color = new Color(0, 0, 0, 0);
                        PlayerGlow.GetComponent<Renderer>().material.color = new Color(0, 0, 0, 0);
                        PlayerScorch.SetActive(true);
                        PlayerScorchParticles.SetActive(true);
                        PlayerScorchParticles.GetComponent<ParticleSystem>().loop = false;
                    }

                }
            }
        }
        // Stops the body; gravity and the fallSpeed cap then rebuild the fall.
        if (coll.gameObject.tag == "slowVelocity")
        {
            transform.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        }
        if (coll.gameObject.tag == "HighScoreSingleLine" && PlayerPrefs.GetString("SFX").Equals("yes"))
        {
            // The volume set here stays on the AudioSource for later sounds.
            GetComponent<AudioSource>().volume = 1;
            GetComponent<AudioSource>().PlayOneShot(GlassBreak);
        }
       
    }

    /// <summary>
    /// Adds 10 to the saved coin total and hides both reward prompts; Update shows the new total.
    /// </summary>
    void GiveAmount()
    {
        coinScore += 10;
        PlayerPrefs.SetInt("CoinScore", coinScore);
        Get.SetActive(false);
        Earn.SetActive(false);
        
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        
        if (coll.gameObject.tag == "DeathZone" && Dead == false)
        {
            Dead = true;
        }

        // Slows the game to a tenth and shrinks the physics step to match; OnTriggerExit2D
        // restores both.
        if (coll.gameObject.tag == "slowZone" && Dead == false)
        {
            inSlowZone = true;
            Time.timeScale = 0.1f;
            Time.fixedDeltaTime = 0.001f;
        }

        if (coll.gameObject.tag == "speedZone")
        {
            isSpeeding = true;
            if (PlayerPrefs.GetString("SFX").Equals("yes"))
            {
                GetComponent<AudioSource>().PlayOneShot(SpeedUpSound);
            }
        }

        // Freezing applies only if the button is not held when the ice is entered.
        if (coll.gameObject.tag == "iceCollider")
        {
            if (Input.GetMouseButton(0) == false)
            {
                Frost.GetComponent<Frost>().melted = false;
                iced = true;
            }
        }

        // Each coin adds the multiplier (1 by default) and saves the total at once; the burst
        // restarts at alpha 0.8.
        if (coll.gameObject.tag == "coin")
        {
            Destroy(coll.gameObject);
            coinScore += (1 * coinScoreMultiplier);
            PlayerPrefs.SetInt("CoinScore", coinScore);
            
            CoinExplode.SetActive(true);
            CoinExplode.transform.localScale = new Vector3(0.09785473f, 0.09785473f, 0.09785473f);
            CoinExplode.GetComponent<Renderer>().material.color = new Color(1, 0.7f, 0, 0.8f);
            coinExploding = true;

            if (PlayerPrefs.GetString("SFX").Equals("yes"))
            {
                GetComponent<AudioSource>().PlayOneShot(CoinPickUpSound);
            }
        }

        if (coll.gameObject.tag == "sheild")
        {
            Sheild.GetComponent<PlayerSheild>().Pickup();
            Destroy(coll.gameObject);
        }
        
        if(coll.gameObject.tag == "guard")
        {

            // A guard pickup is taken only when lives are below 3; otherwise it stays in the
            // scene.
            if (guardLives < 3)
            {
                guardActive = true;
                guardLives = 3;
                Guard.GetComponent<PlayerGuard>().Pickup();
                Guard.GetComponent<PlayerGuard>().LifeDown(guardLives);
                Guard.GetComponent<PlayerGuard>().animate();
                Destroy(coll.gameObject);
            }
            
        }

        // Starts a flip; Update picks its direction from flipped.
        if(coll.gameObject.tag == "flip")
        {
            flippingCamera = true;
        }
    }

    /// <summary>
    /// Leaving a slow zone restores normal fall speed, time scale and physics step.
    /// </summary>
    void OnTriggerExit2D(Collider2D coll)
    {
        
        if (coll.gameObject.tag == "slowZone")
        {
            inSlowZone = false;
            fallSpeed = normalFallSpeed;
            Time.timeScale = 1.0f;
            Time.fixedDeltaTime = oldFixedDeltaTime;
        }
    }

    /// <summary>
    /// speedMultiplier = (speedKey + 0.1) / 0.2, so 1 gives 5.5 and 0 gives 0.5. Tilt moves by
    /// acceleration.x times the multiplier per second and arrow keys by 10 times it; a flipped
    /// camera reverses every direction.
    /// </summary>
    public void MovePlayer(int speedKey)
    {
     if(canMove)
     {
            
         float speedMultiplier = (speedKey + 0.1f) / 0.2f;
            
         
		 //Handle infinte sides
         //move the player left or right depending on user input
            if (Input.acceleration.x > 0)
         {
                // if the player hasnt hit a screen side move them
             if (transform.position.x <= 4.5)
                {
                    if (flipped == false)
                    {
                        this.transform.position += new Vector3(Time.deltaTime * Input.acceleration.x * speedMultiplier, 0, 0);
                    }
                    else
                    {
                        this.transform.position -= new Vector3(Time.deltaTime * Input.acceleration.x * speedMultiplier, 0, 0);
                    }
             }
                
            }

            if (Input.acceleration.x < 0)
         {
                //if we arent at a screen side move them
                if (transform.position.x >= -4.5)
                {
                    if (flipped == false)
                    {
                        this.transform.position += new Vector3(Time.deltaTime * Input.acceleration.x * speedMultiplier, 0, 0);
                    }
                    else
                    {
                        this.transform.position -= new Vector3(Time.deltaTime * Input.acceleration.x * speedMultiplier, 0, 0);
                    }
                }
              
         }

            if(Input.GetKey(KeyCode.RightArrow))
            {
                if (flipped == false)
                {
                    transform.position += new Vector3(Time.deltaTime * 10 * speedMultiplier, 0, 0);
                }
                else
                {
                    transform.position += new Vector3(-Time.deltaTime * 10 * speedMultiplier, 0, 0);
                }
            }

            if(Input.GetKey(KeyCode.LeftArrow))
            {
                if (flipped == false)
                {
                    transform.position += new Vector3(-Time.deltaTime * 10 * speedMultiplier, 0, 0);
                }
                else
                {
                    transform.position += new Vector3(Time.deltaTime * 10 * speedMultiplier, 0, 0);
                }
            }

            //Handle the infinte side wrapping
            if(this.transform.position.x > 3)
            {
                // Wrapping turns x = 3.05 into -3. Trails get TimeZero and BoostTrail.time 0 so no
                // trail spans the jump, and switchingSides stops HandleSpeedUp from re-enabling
                // trails.
                this.transform.position = new Vector3(-3, transform.position.y, transform.position.z);
                Trails.BroadcastMessage("TimeZero");
                BoostTrail.time = 0f;
                switchingSides = true;
            }
            else
            {
                if(this.transform.position.x < -3)
                {
                    this.transform.position = new Vector3(3, transform.position.y, transform.position.z);
                    Trails.BroadcastMessage("TimeZero");
                    BoostTrail.time = 0f;
                    switchingSides = true;
                }
                else
                {
                    // Between the edges, trails go back to normal and BoostTrail to 0.2 s.
                    if(this.Trails)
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

    
}
