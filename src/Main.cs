/*
 * Runs a falling game from one Unity component: it switches between the title, options, customise
 * and in-play object sets, reads taps through a 2D raycast, tracks fall distance and high score,
 * and downloads announcement data from a server. Awake sets up ads, hides objects, starts four
 * download coroutines and, on first launch, an install request. Start loads stored settings
 * through ReadOptions, places the speed marker and can jump straight into play through SetUpGame.
 * Each frame Update fades the coin burst, calls StartScreen for input and player scaling, moves
 * the player with the chosen speed step and, once the player is dead, writes the record line and
 * high score to PlayerPrefs. The flags started, optionsMenu, isCustomising, scallingDown and
 * scallingUp are state that StartScreen and SetUpGame set and that Update and OnGUI read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using GooglePlayGames.BasicApi;
using GooglePlayGames;

public class Main : MonoBehaviour
{
    /// <summary>
    /// Base of the share page; the tweet branch in StartScreen appends an escaped text parameter
    /// and a lang parameter to it.
    /// </summary>
    private const string TWITTER_ADDRESS = "http://twitter.com/intent/tweet";
    /// <summary>
    /// Sent as the lang query value, escaped the same way as the text.
    /// </summary>
    private const string TWEET_LANGUAGE = "en";

    //This block is all gameobjects in the game.

    public GameObject Player;
    public GameObject ParticleTrail;
    public GameObject testZone;
    public GameObject backButton;
    /// <summary>
    /// Title text; Update lowers it by 5 units per second while it sits more than 3.5 above the
    /// player before a run or after death, and every frame clamps it to at most 7 above the player.
    /// </summary>
    public GameObject TheDropText;
    /// <summary>
    /// Play prompt; its y is rebuilt from the camera y plus ButtonOffsetFromCam, and Update hides
    /// it once that offset reaches -6 during play.
    /// </summary>
    public GameObject TapToPlay;
    public GameObject OptionsButton;
    public GameObject Plus;
    public GameObject Minus;
    public GameObject Speed;
    /// <summary>
    /// Prefab cloned once in Start as the marker over the selected speed slot.
    /// </summary>
    public GameObject SpeedSquare;
    public GameObject SpeedBar;
    /// <summary>
    /// Receives a DeActivate broadcast when the back button is tapped, before the stored trail is
    /// applied again.
    /// </summary>
    public GameObject Trails;
    /// <summary>
    /// Its TrailSelect component re-applies the trail name stored under the Trail key when leaving
    /// a menu.
    /// </summary>
    public GameObject TrailSelect;
    public GameObject Options;
    public GameObject AmountText;
    public GameObject CustomiseMenu;
    public GameObject BackButton;
    /// <summary>
    /// Shown once per death, guarded by hasDisplayedHighScore.
    /// </summary>
    public GameObject HighScoreDisplay;

    //This creates a gameobject that can be instantiated by the script rather than set in the unity GUI, it's useful for showing the square over the speed bar.

    private GameObject SpeedSquareNew;

    /// <summary>
    /// Its Text component is cached in Start and rewritten with the fall distance every frame in
    /// play.
    /// </summary>
    public GameObject FallDistance;

    //This text element displays the fall distance the player has undergone.

    private Text FallDistanceText;

    /// <summary>
    /// Its Text shows the stored high score, refreshed every frame while the player is dead.
    /// </summary>
    public GameObject HighScore;

    //This text element displays the high score the player has achieved.
    private Text HighScoreText;

    /// <summary>
    /// Turned on with gravity 1 every frame in play and turned off in the options and customise
    /// menus.
    /// </summary>
    public GameObject DeathZone;

    /// <summary>
    /// Its y is set to HighScorePosition on load and after a new record at death; it is visible
    /// only during a run.
    /// </summary>
    public GameObject HighScoreLine;

    public GameObject EnergyBar;

    public GameObject coinScoreText;

    public GameObject coinScoreMultiplierText;

    public GameObject coinSprite;

    /// <summary>
    /// Enabled by SetUpGame and disabled by the options and customise taps.
    /// </summary>
    public GameObject levelGen;

    //This block is public booleans / floats that can be set using the unity GUI, the scaling flags control the player shrinking and growing.


    public bool scallingDown;
    /// <summary>
    /// Every branch that sets one scaling flag clears the other; scallingUp grows the player back
    /// toward 0.69, scallingDown shrinks it to 0.08.
    /// </summary>
    public bool scallingUp;
    public float cameraOldPosition;
    public float generationTimer;

    //These are boolean / floats that are private so can't be seen / edited in the GUI, these are used to keep track of many game flow details.


    private bool started;
    /// <summary>
    /// Player y captured in Start; all fall distances are measured down from it.
    /// </summary>
    private float PlayerStartY;
    /// <summary>
    /// Last computed fall distance; compared with the stored HighScore when the player dies.
    /// </summary>
    private float fallDistance;

    //This is a public font that can be set using the unity GUI.

    public Font humanistFont;

    /// <summary>
    /// Replaced by the stored name in Start and ReadOptions and edited through the OnGUI text
    /// field.
    /// </summary>
    public string playerName = "PLAYER";

    //This is a public vector2 that can be set using the unity GUI, it's used to position the name field and the announcement text relative to the screen size.

    public Vector2 offset;


    /// <summary>
    /// While true, OnGUI draws the name field and writes its text to PlayerPrefs on every GUI pass.
    /// </summary>
    private bool optionsMenu;

    //A number of tertiary values that are used to keep track of game flow.

    private float HighScorePosition;
    /// <summary>
    /// Lowest player y reached; since the player falls toward negative y, a lower value is a better
    /// record. A missing stored value reads as 0, so the line starts at y 0.
    /// </summary>
    private bool newHighScore;
    /// <summary>
    /// Copy of HighScorePosition taken only when SetHighScoreLabelPos is set, so the name label
    /// stays at the old record while a run moves the line.
    /// </summary>
    private float HighScoreLabelPos;
    public int score;
    /// <summary>
    /// Accumulates frame time in CameraShake and is not reset there.
    /// </summary>
    private float cameraShakeTime;
    /// <summary>
    /// Divisor for the GUI font size, using integer division: a 1080-pixel-wide screen gives 1080 /
    /// 10 = 108.
    /// </summary>
    public int ratio = 10;
    /// <summary>
    /// While true, Update pushes the player down at a fixed speed and keeps the camera on it.
    /// </summary>
    private bool isCustomising;
    /// <summary>
    /// Set at the first dead frame; from then on OnGUI stops drawing the record name and the
    /// display is not shown again. Nothing here resets it.
    /// </summary>
    private bool hasDisplayedHighScore;

    /// <summary>
    /// Played on most button taps only while SFX is true; the tap that turns sound on plays it
    /// regardless.
    /// </summary>
    public AudioClip ButtonPressSound;
    /// <summary>
    /// Each ticked/unticked pair is shown as one of two states; ReadOptions and the tick taps keep
    /// them in step with their PlayerPrefs values.
    /// </summary>
    public GameObject SoundEffectsUnticked;
    public GameObject SoundEffectsTicked;
    public GameObject HowToPlayTicked;
    public GameObject HowToPlayUnticked;
    /// <summary>
    /// Mirrors the SFX preference, which holds yes or no.
    /// </summary>
    public bool SFX;

    //This is a void that runs at the start of the game when our script is first initialized, it's used to set up some vital information / function calls at the start.

    private void Awake()
    {
        #region AdvertisementCreation

        //This creates the ad environment, this is a dependancy for the ads to work in the game.

        if (Advertisement.isSupported)
        {
            Advertisement.allowPrecache = true;
            // The false argument is the test-mode flag, so the service is started outside test
            // mode.
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
        }
        else
        {
            Debug.Log("Platform not supported");
        }

        #endregion

        // Stops the device screen from dimming or locking while the game runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // Play-only and reward objects stay hidden until a run, a menu or a death shows them.
        this.DeathZone.SetActive(false);
        this.Earn.SetActive(false);
        this.Get.SetActive(false);

        CoinExplode.SetActive(false);

        Announcement.SetActive(false);
        AnnouncementButton.SetActive(false);
        ClickButton.SetActive(false);

        // The four downloads run side by side and fill buttonURL, showClickButton, Message and
        // AnnouncementToShow whenever each one finishes, so until then those fields keep their
        // initial values.
        StartCoroutine(GetButtonURL());
        StartCoroutine(GetIsShowingButton());
        StartCoroutine(GetMessage());
        StartCoroutine(GetIsShowing());


        // The firstTime key is written before the request is sent, so a failed install request is
        // not retried on a later launch.
        if (!PlayerPrefs.HasKey("firstTime"))
        {
            Debug.Log("sendInstall");
            PlayerPrefs.SetInt("firstTime", 1);
            StartCoroutine(SendInstallData());
        }
    }

    //This is the function to fade out the explosion.
    private void GetCoinExplode()
    {
        // The burst grows its scale by 3 per second and drops its alpha by 3 per second; starting
        // from the 0.8 alpha set by a Get tap, it fades out in about 0.27 s, by which time the
        // scale is roughly 0.8.
        if (coinExploding)
        {
            CoinExplode.SetActive(true);
            CoinExplosionScale += Time.deltaTime * 3f;
            if (CoinExplosionScale < 1.8)
            {
                CoinExplode.transform.localScale = new Vector3(CoinExplosionScale, CoinExplosionScale, CoinExplosionScale);
            }
            CoinExplode.GetComponent<Renderer>().material.color = new Color(1f, 0.7f, 0f, CoinExplode.GetComponent<Renderer>().material.color.a - Time.deltaTime * 3);
            // Once alpha falls below zero, the burst goes back to its idle scale and 0.4 alpha and
            // is hidden, ready for the next Get tap.
            if (CoinExplode.GetComponent<Renderer>().material.color.a < 0f)
            {
                CoinExplosionScale = 0f;
                coinExploding = false;
                CoinExplode.SetActive(false);
                CoinExplode.transform.localScale = new Vector3(0.09785473f, 0.09785473f, 0.09785473f);
                CoinExplode.GetComponent<Renderer>().material.color = new Color(1f, 0.7f, 0f, 0.4f);

            }

        }



    }



    /// <summary>
    /// Coroutine that requests addUserURL once; the response body is ignored, only an error is
    /// printed, and the request is disposed either way.
    /// </summary>
    private System.Collections.IEnumerator SendInstallData()
    {


        WWW hs_post = new WWW(addUserURL);
        yield return hs_post; // Wait until the download is done

        if (hs_post.error != null)
        {
            print("There was an error getting to the server" + hs_post.error);


        }

        hs_post.Dispose();
        hs_post = null;

    }

    //This void is called at the start of the game, it can be used in the GUI to configure the play area slightly / the objects that are initially active.

    void Start()
    {

        // ReadOptions must run first because it sets speedKey, which picks the slot object; for
        // example key 3 looks up speedemptysquare3.
        ReadOptions();
        // The camera animator stays off until CameraShake turns it on.
        Camera.main.GetComponent<Animator>().enabled = false;
        SpeedSquareNew = Instantiate(SpeedSquare, new Vector3(GameObject.Find("speedemptysquare" + speedKey.ToString()).transform.position.x, GameObject.Find("speedemptysquare" + speedKey.ToString()).transform.position.y, -1f), transform.rotation) as GameObject;
        // Parenting the marker to Options makes it show and hide with the options panel.
        SpeedSquareNew.transform.parent = Options.transform;
        this.HighScoreLine.SetActive(false);
        AmountText.SetActive(false);
        Options.SetActive(false);
        FallDistance.SetActive(false);
        HighScoreDisplay.SetActive(false);

        this.EnergyBar.SetActive(false);

        coinScoreText.SetActive(false);
        coinScoreMultiplierText.SetActive(false);
        coinSprite.SetActive(false);

        CustomiseMenu.SetActive(false);
        BackButton.SetActive(false);

        Announcement.SetActive(false);
        this.TrailSelect.SetActive(false);

        AnnouncementButton.SetActive(false);
        ClickButton.SetActive(false);

        HowToPlay.SetActive(false);

        // A missing HowToPlay key marks a first run; it is set to yes here, and the help panel is
        // then turned on at the end of Start.
        if (!PlayerPrefs.HasKey ("HowToPlay"))
        {
            PlayerPrefs.SetString ("HowToPlay", "yes");
        }

        // The transform and the scale field start out different; the first frame in which a
        // scaling flag applies rewrites the transform from scale.
        Player.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        scale = 0.69f;

        FallDistanceText = FallDistance.GetComponent<Text>();
        HighScoreText = HighScore.GetComponent<Text>();

        // Read before any play begins, so the fall distance counts from the title-screen height.
        PlayerStartY = Player.transform.position.y;

        TapToPlay.transform.position = new Vector3(0, Camera.main.transform.position.y + ButtonOffsetFromCam, TapToPlay.transform.position.z);

        #region PlayerPreferencesStart

        //This code snippet handles setting the player name
        if (PlayerPrefs.GetString("PlayerName").Equals(string.Empty))
        {
            playerName = "PLAYER";
        }
        else
        {
            playerName = PlayerPrefs.GetString("PlayerName");
        }

        // When JustDied is yes, the run starts at once after the scene loads, skipping the tap
        // screen, and the flag is cleared.
        if (PlayerPrefs.GetString("JustDied").Equals("yes"))
        {
            SetUpGame();
            PlayerPrefs.SetString("JustDied", "no");
        }

        PlayerPrefs.SetString("JustDied", "no");

        #endregion

        // Flushes the defaults written above so they persist even if the app closes before another
        // save.
        PlayerPrefs.Save();

        this.Earn.SetActive(false);

        if (PlayerPrefs.GetString ("HowToPlay").Equals ("yes"))
        {
            HowToPlay.SetActive(true);
        }
    }

    /// <summary>
    /// Switches from menus to play: it enables level generation and the play UI, gives the player
    /// gravity and a solid collider, and starts shrinking it to 0.08. Start calls it for an
    /// automatic restart, and StartScreen calls it for the play and help-close taps.
    /// </summary>
    private void SetUpGame()
    {
        GetComponent<LevelGeneration>().enabled = true;
        this.HighScoreLine.SetActive(true);
        started = true;
        this.DeathZone.SetActive(true);
        this.EnergyBar.SetActive(true);

        coinScoreMultiplierText.SetActive(true);

        FallDistance.SetActive(true);
        coinScoreText.SetActive(true);


        coinScoreMultiplierText.SetActive(true);
        coinSprite.SetActive(true);
        scallingDown = true;
        scallingUp = false;
        // The menus make the player's collider a trigger and the back button zeroes gravity, so
        // both settings must be restored here for the player to fall and collide.
        Player.GetComponent<Rigidbody2D>().gravityScale = 1;
        Player.GetComponent<Collider2D>().isTrigger = false;

        BackButton.SetActive(false);
        Announcement.SetActive(false);
        AnnouncementButton.SetActive(false);
        if (!levelGen.activeInHierarchy)
        {
            levelGen.SetActive(true);
        }
    }

    private void CameraShake()
    {
        // The shake animation runs for about 0.7 seconds of accumulated time. cameraShakeTime is
        // never reset here, so once it passes 0.7 each later call just stops the animator.
        if (cameraShakeTime < 0.7f)
        {
            Camera.main.GetComponent<Animator>().enabled = true;
        }
        if (cameraShakeTime > 0.7f)
        {
            Camera.main.GetComponent<Animator>().StopPlayback();

            Camera.main.GetComponent<Animator>().enabled = false;
        }
        else
        {
            cameraShakeTime += Time.deltaTime;
        }
    }

    //This is used to draw the high score name, the name field and the announcement to the screen.
    private void OnGUI()
    {
        // All GUI text scales with screen width through ratio.
        int fontSize = Screen.width / ratio;
        GUIStyle style = new GUIStyle();
        style.normal.textColor = new Color(0.45f, 0.72f, 1f, 1f);
        style.font = humanistFont;
        style.fontSize = fontSize;

        GUIStyle Messagestyle = new GUIStyle();
        Messagestyle.normal.textColor = new Color(255f / 255f, 255f / 255f, 255f / 255f, 255f / 255f);
        Messagestyle.font = humanistFont;
        Messagestyle.fontSize = fontSize;
        Messagestyle.wordWrap = true;
        Messagestyle.alignment = TextAnchor.MiddleCenter;

        // The inspector offset is overwritten here: the name field sits at 10% of width and 7% of
        // height and is ten font sizes wide. Its text is saved to disk only by later Save calls.
        if (optionsMenu)
        {
            offset.x = 0.1f;
            offset.y = 0.07f;

            playerName = GUI.TextField(new Rect((offset.x * Screen.width), (offset.y * Screen.height), fontSize * 10, fontSize), playerName, style);
            PlayerPrefs.SetString("PlayerName", playerName);
        }

        // The flag starts true and is set again after a new record at death, so the label snaps to
        // the line once and then stays put.
        if (SetHighScoreLabelPos)
        {
            HighScoreLabelPos = HighScorePosition;
            SetHighScoreLabelPos = false;
        }

        Camera cam = Camera.main;
        // WorldToScreenPoint measures y from the bottom of the screen while GUI rects measure from
        // the top, which is why the label uses Screen.height minus pos.y.
        Vector3 pos = cam.WorldToScreenPoint(new Vector3(0, (HighScoreLabelPos), 0));
        if (!hasDisplayedHighScore)
        {
            GUI.Label(new Rect(pos.x, Screen.height - pos.y, 150f, 130f), PlayerPrefs.GetString("PrevHighScoreName"), style);
        }

        // The message y is 0.8 of the screen width: on a 1080-wide screen the text starts 864
        // pixels from the top and is 972 pixels wide, with word wrap and centring from
        // Messagestyle.
        if (showingAnnounce)
        {
            offset.x = 0.05f;
            offset.y = 0.8f;
            GUI.TextArea(new Rect(offset.x * Screen.width, (offset.y * Screen.width), Screen.width * 0.9f, 0), Message, Messagestyle);
        }

    }

    private void GenerateLevel()
    {

    }

    /// <summary>
    /// Runs every frame in play; whenever the player is below the best y so far, it lowers
    /// HighScorePosition and marks newHighScore for the death handling in Update.
    /// </summary>
    private void checkHighScoreLine()
    {
        if (Player.transform.position.y < HighScorePosition)
        {
            HighScorePosition = Player.transform.position.y;
            newHighScore = true;
        }
    }

    /// <summary>
    /// Uniform player scale; StartScreen shrinks it to a 0.08 floor and grows it back toward 0.69.
    /// </summary>
    public float scale = 0.69f;
    /// <summary>
    /// Set from speedKey in ReadOptions and saved under the acceleration key when the back button
    /// is tapped.
    /// </summary>
    private float accelerationSpeed = 1f;

    /// <summary>
    /// Vertical offset of the play prompt from the camera; in play it slides from -2 to -6 at 5 per
    /// second (about 0.8 s) and then the prompt hides, and out of play it slides back up to -2.
    /// </summary>
    private float ButtonOffsetFromCam = -2.0f;
    private float normalCameraPlayerOffset = -2.8f;

    /// <summary>
    /// Eases from -2.8 toward 0 at 5 per second while the player is speeding and back down to
    /// normalCameraPlayerOffset otherwise; during play the camera is never allowed above the player
    /// y plus this value.
    /// </summary>
    private float cameraPlayerOffset = -2.8f;

    /// <summary>
    /// Speed step from 0 to 6; it picks the marker slot and is passed to MovePlayer every frame.
    /// ReadOptions replaces this default with the stored value, or with 6 on first launch.
    /// </summary>
    private int speedKey = 3;
    /// <summary>
    /// Called every frame from Update. It places the play prompt, handles each mouse-down by
    /// raycasting at the tap point and matching the hit collider's tag, and then applies one shrink
    /// or grow step to the player scale.
    /// </summary>
    void StartScreen()
    {
        if (!started)
        {
            // Before a run the prompt sits 2 below the camera; during play Update animates the
            // offset instead.
            TapToPlay.transform.position = new Vector3(0, Camera.main.transform.position.y - 2, TapToPlay.transform.position.z);
        }
        else
        {
            TapToPlay.transform.position = new Vector3(0, Camera.main.transform.position.y + ButtonOffsetFromCam, TapToPlay.transform.position.z);
        }

        if (Input.GetMouseButtonDown(0))
        {

            Vector3 mousePos = Input.mousePosition;

            // A zero direction turns the ray into a point test that returns the 2D collider under
            // the tap, if there is one.
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(mousePos), Vector2.zero);





            if (hit)
            {
                // The play, help, options, speed and back tags are matched only while not started,
                // so they do nothing during a run. The tags checked after this block respond in
                // any state.
                if (!started)
                {
                    if (hit.collider.tag.Equals("taptoplay"))
                    {
                        // With help on, the tap only shows the help panel; the run then starts
                        // from the panel's cross, which also turns help off.
                        if (PlayerPrefs.GetString ("HowToPlay").Equals ("yes"))
                        {
                            HowToPlay.SetActive(true);
                        }

                        else
                        {
                            // After a death the scene is reloaded to reset the level before the
                            // run setup.
                            if (Player.gameObject.GetComponent<ThisPlayer>().Dead)
                            {
                                Application.LoadLevel(Application.loadedLevelName);

                            }



                            // RollOut is sent to every object under the button's parent.
                            hit.collider.transform.parent.BroadcastMessage("RollOut");
                            SetUpGame();
                        }

                        
                    }

                    if (hit.collider.tag.Equals("cross"))
                    {
                        HowToPlay.SetActive(false);
                        PlayerPrefs.SetString("HowToPlay", "no");
                        if (Player.gameObject.GetComponent<ThisPlayer>().Dead)
                        {
                            Application.LoadLevel(Application.loadedLevelName);

                        }



                        hit.collider.transform.parent.BroadcastMessage("RollOut");
                        SetUpGame();

                    }

                    // Opening options clears the player's death visuals, makes its collider a
                    // trigger and turns off the death zone and level generation, so nothing can
                    // kill the player in the menu. It also starts shrinking the player.
                    if (hit.collider.gameObject.tag.Equals("options"))
                    {
                        if (PlayerPrefs.GetString("HowToPlay").Equals("yes"))
                        {
                            HowToPlayTicked.SetActive(true);
                            HowToPlayUnticked.SetActive(false);
                        }

                        else
                        {
                            HowToPlayTicked.SetActive(false);
                            HowToPlayUnticked.SetActive(true);
                        }

                        if (SFX)
                        {
                            GetComponent<AudioSource>().PlayOneShot(ButtonPressSound);
                        }
                        SocialIcons.SetActive(false);
                        Player.GetComponent<ThisPlayer>().GetComponent<Renderer>().material.color = new Color(1f, 1f, 1f, 1f);
                        Player.GetComponent<ThisPlayer>().PlayerExplosion.SetActive(false);
                        Player.GetComponent<ThisPlayer>().canMove = true;
                        Player.GetComponent<ThisPlayer>().PlayerScorch.SetActive(false);
                        optionsMenu = true;
                        HighScoreDisplay.SetActive(false);
                        Options.SetActive(true);
                        levelGen.SetActive(false);
                        FallDistance.SetActive(false);
                        Player.GetComponent<PolygonCollider2D>().isTrigger = true;
                        this.DeathZone.SetActive(false);
                        TapToPlay.SetActive(false);
                        TheDropText.SetActive(false);
                        BackButton.SetActive(true);
                        Player.transform.localScale = new Vector3(scale, scale, scale);

                        this.Earn.SetActive(false);
                        this.Get.SetActive(false);


                        scallingDown = true;
                        scallingUp = false;
                    }

                    // speedKey stays within 0 to 6: plus needs it below 6 and minus needs it above
                    // 0. At 6 a plus tap is ignored; at 3 it moves the marker to
                    // speedemptysquare4.
                    if (hit.collider.gameObject.tag.Equals("plus") && speedKey < 6)
                    {
                        if (SFX)
                        {
                            GetComponent<AudioSource>().PlayOneShot(ButtonPressSound);
                        }
                        speedKey++;
						SpeedSquareNew.transform.position = new Vector3(GameObject.Find("speedemptysquare" + speedKey.ToString()).transform.position.x, GameObject.Find("speedemptysquare" + speedKey.ToString()).transform.position.y, -1f);


                    }

                    if (hit.collider.gameObject.tag.Equals("minus") && speedKey > 0)
                    {
                        if (SFX)

                        {
                            GetComponent<AudioSource>().PlayOneShot(ButtonPressSound);
                        }
                        speedKey--;
                        SpeedSquareNew.transform.position = new Vector3(GameObject.Find("speedemptysquare" + speedKey.ToString()).transform.position.x, GameObject.Find("speedemptysquare" + speedKey.ToString()).transform.position.y, -1f);
                    }



                    // Back leaves either options or customise. It re-applies the stored trail,
                    // restores the title and prompt, stores the speed settings, stops vertical
                    // motion and grows the player back.
                    if (hit.collider.gameObject.tag.Equals("back"))
                    {
                        if (SFX)
                        {
                            GetComponent<AudioSource>().PlayOneShot(ButtonPressSound);
                        }
                        this.TrailSelect.SetActive(false);
                        Trails.BroadcastMessage("DeActivate");
                        this.TrailSelect.GetComponent<TrailSelect>().ActivateTrail(PlayerPrefs.GetString("Trail"));
                        Debug.Log(PlayerPrefs.GetString("Trail"));
                        AmountText.SetActive(false);
                        optionsMenu = false;
                        Options.SetActive(false);
                        BackButton.SetActive(false);
                        TheDropText.SetActive(true);
                        TapToPlay.SetActive(true);
                        CustomiseMenu.SetActive(false);
                        coinScoreText.SetActive(false);
                        coinSprite.SetActive(false);
                        isCustomising = false;
                        Player.transform.localScale = new Vector3(scale, scale, scale);
                        scallingUp = true;
                        scallingDown = false;
                        PlayerPrefs.SetFloat("acceleration", accelerationSpeed);
                        PlayerPrefs.SetInt("speedKey", speedKey);
                        // Zero gravity and zero vertical velocity hold the player still on the
                        // title screen.
                        Player.GetComponent<Rigidbody2D>().gravityScale = 0;
                        Player.GetComponent<Rigidbody2D>().velocity = new Vector3(Player.GetComponent<Rigidbody2D>().velocity.x, 0f);
                        Player.GetComponent<ThisPlayer>().canMove = true;

                        // If the menus let the player drop below y 2.94, the player, camera and
                        // title snap back to their title-screen positions.
                        if (Player.transform.position.y < 2.94)
                        {
                            Player.transform.position = new Vector3(0f, 2.94f, -2.13f);
                            Camera.main.transform.position = new Vector3(0f, 2.94f, -9.53f);

                            TheDropText.transform.position = new Vector3(0f, 5.74f, -0.36f);
                        }
                    }
                    // One save covers whichever menu tag was hit, including the speed values
                    // written by back.
                    PlayerPrefs.Save();
                }
                // Customise works in any state. With isCustomising set, Update keeps the player
                // falling while the death zone is off and the coin and trail UI are shown.
                if (hit.collider.tag.Equals("customise"))
                {
                    if (SFX)
                    {
                        GetComponent<AudioSource>().PlayOneShot(ButtonPressSound);
                    }
                    HighScoreDisplay.SetActive(false);
                    SocialIcons.SetActive(false);
                    this.Earn.SetActive(false);
                    Player.GetComponent<ThisPlayer>().GetComponent<Renderer>().material.color = new Color(1f, 1f, 1f, 1f);
                    Player.GetComponent<ThisPlayer>().PlayerExplosion.SetActive(false);
                    Player.GetComponent<ThisPlayer>().PlayerScorch.SetActive(false);
                    Player.GetComponent<ThisPlayer>().canMove = true;

                    AmountText.SetActive(true);
                    levelGen.SetActive(false);
                    this.TrailSelect.SetActive(true);
                    Player.GetComponent<PolygonCollider2D>().isTrigger = true;
                    FallDistance.SetActive(false);
                    this.DeathZone.SetActive(false);
                    coinScoreText.SetActive(true);
                    coinSprite.SetActive(true);
                    TapToPlay.SetActive(false);
                    TheDropText.SetActive(false);
                    CustomiseMenu.SetActive(true);
                    BackButton.SetActive(true);
                    this.Get.SetActive(false);
                    scallingDown = true;
                    scallingUp = false;
                    isCustomising = true;
                }

                if (hit.collider.tag.Equals("UnlockButton"))
                {
                    // Unlock is sent to the tapped button's own object.
                    hit.collider.SendMessage("Unlock");
                }

                if (hit.collider.tag.Equals("leaderboard"))
                {
                    // Activate makes the Play Games platform the active Social platform before
                    // sign-in. The float high score is floored for reporting, so 57.0 is sent as
                    // 57.
                    PlayGamesPlatform.Activate();
                    Social.localUser.Authenticate((bool success) =>
                    {
                        if (!success)
                        {
                            return;
                        }

                        int score = Mathf.FloorToInt(PlayerPrefs.GetFloat("HighScore"));
                        // The score is reported once the sign-in has succeeded.
                        // The leaderboard UI opens only when the report succeeds.
                        Social.ReportScore(score, "YOUR_LEADERBOARD_ID", (bool success) =>
                        {
                            if (success)
                            {
                                ((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI("YOUR_LEADERBOARD_ID");
                            }
                        });
                    });



                } 


                // The SFX ticks flip the flag, its PlayerPrefs value and the tick graphics
                // together.
                if (hit.collider.gameObject.tag.Equals("SFXTicked"))
                {
                    PlayerPrefs.SetString ("SFX", "no");
                    this.SoundEffectsUnticked.SetActive(true);
                    this.SoundEffectsTicked.SetActive(false);
                    SFX = false;
                }

                if (hit.collider.gameObject.tag.Equals("SFXUnticked"))
                {
					GetComponent<AudioSource>().PlayOneShot(ButtonPressSound);
                    PlayerPrefs.SetString ("SFX", "yes");
                    this.SoundEffectsTicked.SetActive(true);
                    this.SoundEffectsUnticked.SetActive(false);
                    SFX = true;
                }

                // The help ticks only store yes or no; the value is written to disk by the next
                // Save.
                if (hit.collider.gameObject.tag.Equals("howToPlayTicked"))
                {
                    PlayerPrefs.SetString("HowToPlay", "no");
                    this.HowToPlayUnticked.SetActive(true);
                    this.HowToPlayTicked.SetActive(false);
                }

               if (hit.collider.gameObject.tag.Equals("howToPlayUnticked"))
                {
                    PlayerPrefs.SetString("HowToPlay", "yes");
                    this.HowToPlayTicked.SetActive(true);
                    this.HowToPlayUnticked.SetActive(false);
                }

            }

            if (hit && hit.collider.gameObject.tag.Equals("Earn"))
            {
                if (SFX)
                {
                    GetComponent<AudioSource>().PlayOneShot(ButtonPressSound);
                }
                Debug.Log("earnhit");
                // The Earn object's own component shows the ad.
                hit.collider.GetComponent<Earn>().ShowAd();
            }

            // Get is ignored while an ad is showing. Otherwise it grants the amount and restarts
            // the coin burst at alpha 0.8, which Update fades through GetCoinExplode.
            if (hit && hit.collider.gameObject.tag.Equals("Get") && !Advertisement.isShowing)
            {

                if (SFX)
                {
                    GetComponent<AudioSource>().PlayOneShot(ButtonPressSound);
                }
                Debug.Log("gethit");
                hit.collider.GetComponent<Get>().GiveAmount();
                CoinExplode.SetActive(true);
                CoinExplode.transform.localScale = new Vector3(0.09785473f, 0.09785473f, 0.09785473f);
                CoinExplode.GetComponent<Renderer>().material.color = new Color(1f, 0.7f, 0f, 0.8f);
                coinExploding = true;

            }

            if (hit && hit.collider.gameObject.tag.Equals("tweet"))
            {
                // The whole message, including the float high score and the hash tag, is escaped
                // as one text value, and the language goes in a separate parameter.
                string tweetAddress = TWITTER_ADDRESS + "?text=" + WWW.EscapeURL("I got high score of " + PlayerPrefs.GetFloat("HighScore") + " on #TheDropGame http://thedropgame.example") + "&lang=" + WWW.EscapeURL(TWEET_LANGUAGE);
                Application.OpenURL(tweetAddress);
            }

            if (hit && hit.collider.tag.Equals("announcement"))
            {
                // The announcement tag toggles the panel. The click button appears with the panel
                // only when the server enabled it, and it is always hidden when the panel closes.
                if (showingAnnounce)
                {
                    this.Announcement.SetActive(false);
                    showingAnnounce = false;
                    ClickButton.SetActive(false);
                }
                else
                {
                    if (showClickButton)
                    {
                        ClickButton.SetActive(true);
                    }
                    this.Announcement.SetActive(true);
                    showingAnnounce = true;
                }
               
            }

            if (showClickButton && hit && hit.collider.tag.Equals("clickHere"))
            {
                Uri target;
                // The fetched address is trimmed and opened only if it parses as an absolute http
                // or https URI; anything else is ignored.
                if (Uri.TryCreate(buttonURL.Trim(), UriKind.Absolute, out target)
                    && (target.Scheme == Uri.UriSchemeHttp || target.Scheme == Uri.UriSchemeHttps))
                {
                    Application.OpenURL(target.AbsoluteUri);
                }
            }


        }
            // Shrinking removes 1 scale unit per second, so from 0.69 the player reaches the 0.08
            // floor in about 0.6 s, and the next check clamps any overshoot.
            if (scallingDown && scale > 0.08)
        {
            scale = scale - Time.deltaTime;
            Player.transform.localScale = new Vector3(scale, scale, scale);
        }
        if (scallingDown && scale < 0.08)
        {
            scale = 0.08f;
            Player.transform.localScale = new Vector3(scale, scale, scale);
        }
        // Growing stops at the first value at or above 0.69; the result is not clamped to that
        // value.
        if (scallingUp && scale < 0.69f)
        {
            scale = scale + Time.deltaTime;
            Player.transform.localScale = new Vector3(scale, scale, scale);
        }
    }

    /// <summary>
    /// Loads the stored settings into fields and the options UI; Start calls it before anything
    /// that depends on speedKey.
    /// </summary>
    private void ReadOptions()
    {
        accelerationSpeed = PlayerPrefs.GetFloat("acceleration");
        // On first launch speedKey is stored as 6, the top step, so the read that follows returns
        // it.
        if (!PlayerPrefs.HasKey("speedKey"))
        {
            speedKey = 6;
            PlayerPrefs.SetInt("speedKey", 6);
        }
        speedKey = PlayerPrefs.GetInt("speedKey");

        accelerationSpeed = speedKey;

        playerName = PlayerPrefs.GetString("PlayerName");
        // The stored record height places the line before any run.
        HighScorePosition = PlayerPrefs.GetFloat("HighScorePosition");
        this.HighScoreLine.transform.position = new Vector3(this.HighScoreLine.transform.position.x, HighScorePosition, this.HighScoreLine.transform.position.z);

        // Sound defaults to on when no SFX value is stored.
        if (!PlayerPrefs.HasKey("SFX"))
        {
            PlayerPrefs.SetString("SFX", "yes");
        }

        if (PlayerPrefs.GetString ("SFX").Equals ("yes"))
        {
            SFX = true;
            this.SoundEffectsUnticked.SetActive(false);
            this.SoundEffectsTicked.SetActive(true);
        }

        else
        {
            SFX = false;
            this.SoundEffectsUnticked.SetActive(true);
            this.SoundEffectsTicked.SetActive(false);
        }

        // On first launch the counter is stored as 0; later launches load it into
        // timesDiedSinceLastAd.
        if (!PlayerPrefs.HasKey("TimesDiedSinceLastAd"))
        {
            PlayerPrefs.SetInt("TimesDiedSinceLastAd", 0);
        }
        else
        {
            timesDiedSinceLastAd = PlayerPrefs.GetInt("TimesDiedSinceLastAd");
        }



    }

    /// <summary>
    /// Requested once per install by SendInstallData.
    /// </summary>
    public string addUserURL = "http://203.0.113.10/addUser.php";
    /// <summary>
    /// Base for the four announcement requests; each coroutine appends its own script name.
    /// </summary>
    public string serverURL = "http://203.0.113.10/";
    private int timesDiedSinceLastAd;
    public GameObject CoinExplode;
    /// <summary>
    /// True while the burst is fading; Update calls GetCoinExplode only while it is set.
    /// </summary>
    private bool coinExploding;
    private float CoinExplosionScale = 0f;
    /// <summary>
    /// Hidden by the options and customise taps.
    /// </summary>
    public GameObject SocialIcons;

    /// <summary>
    /// Toggled by the announcement tag; OnGUI draws Message only while it is true.
    /// </summary>
    private bool showingAnnounce;
    public GameObject Announcement; 

    private string secretKey = "YOUR_SECRET_KEY";
    public GameObject AnnouncementButton;

    /// <summary>
    /// First character of the isMessageShowing response; 1 shows the announcement button at launch
    /// and on every dead frame.
    /// </summary>
    private string AnnouncementToShow = "0";

    /// <summary>
    /// Keeps only the first character of the response, so a 1 followed by trailing text or a
    /// newline still counts.
    /// </summary>
    private System.Collections.IEnumerator GetIsShowing()
    {
        WWW hs_get = new WWW(serverURL + "isMessageShowing.php");


        yield return hs_get; // Wait until the download is done

        if (hs_get.error != null)
        {
            print("There was an error getting the message: " + hs_get.error);
        }
        else


        {

           
            AnnouncementToShow = hs_get.text;
            AnnouncementToShow = AnnouncementToShow.Substring(0, 1);

            if (AnnouncementToShow.Equals("1"))
            {
                Debug.Log("equaled1");
                this.AnnouncementButton.SetActive(true);
            }
        }

        hs_get.Dispose();
        hs_get = null;
    }

    /// <summary>
    /// Raw getButtonURL response; it is trimmed and checked only when the click button is tapped.
    /// </summary>
    private string buttonURL = string.Empty;
    /// <summary>
    /// Set only when isShowingButton returns exactly 1 with nothing after it, unlike the
    /// one-character check in GetIsShowing.
    /// </summary>
    private bool showClickButton;
    public GameObject ClickButton;
    public GameObject HowToPlay;

    private System.Collections.IEnumerator GetButtonURL()
    {
        WWW hs_get = new WWW(serverURL + "getButtonURL.php");


        yield return hs_get; // Wait until the download is done

        if (hs_get.error != null)
        {
            print("There was an error getting the message: " + hs_get.error);
        }
        else


        {
            buttonURL = hs_get.text;
        }

        hs_get.Dispose();
        hs_get = null;
    }

    /// <summary>
    /// On success the flag is only ever set to true, never cleared.
    /// </summary>
    private System.Collections.IEnumerator GetIsShowingButton()
    {
        WWW hs_get = new WWW(serverURL + "isShowingButton.php");


        yield return hs_get; // Wait until the download is done

        if (hs_get.error != null)
        {
            print("There was an error getting the message: " + hs_get.error);
        }
        else if (hs_get.text.Equals("1"))
        {
            showClickButton = true;
        }

        hs_get.Dispose();
        hs_get = null;
    }

    private string Message = string.Empty;

    /// <summary>
    /// The message text is stored as received and drawn by OnGUI while the announcement is open.
    /// </summary>
    private System.Collections.IEnumerator GetMessage()
    {
        WWW hs_get = new WWW(serverURL + "getMessage.php");


        yield return hs_get; // Wait until the download is done

        if (hs_get.error != null)
        {
            print("There was an error getting the message: " + hs_get.error);
        }
        else


        {
            Message = hs_get.text;
        }

        hs_get.Dispose();
        hs_get = null;
    }

    /// <summary>
    /// Starts true so the first OnGUI pass fixes the name label at the loaded record line.
    /// </summary>
    bool SetHighScoreLabelPos = true;
    public GameObject Earn;

    public GameObject Get;


    /// <summary>
    /// The order of steps matters. The title and customise adjustments run first, then StartScreen
    /// handles input and scaling, then the player moves, then the play and death bookkeeping and
    /// camera follow use the resulting position.
    /// </summary>
    void Update()
    {
       
        if (coinExploding)
        {
            GetCoinExplode();
        }

        #region IfNotStarted

        if (!started)
        {
            if (TheDropText.transform.position.y > Player.transform.position.y + 3.5f)
            {
                TheDropText.transform.position = new Vector3(TheDropText.transform.position.x, TheDropText.transform.position.y - (Time.deltaTime * 5), TheDropText.transform.position.z);
            }
        }
       

        #endregion

        if (isCustomising)
        {
            // While customising, the player is pushed down at a fixed 5 units per second and the
            // camera follows its y exactly.
            Player.GetComponent<Rigidbody2D>().gravityScale = 1;
            Player.GetComponent<Rigidbody2D>().velocity = new Vector3(Player.GetComponent<Rigidbody2D>().velocity.x, -5f);
            Camera.main.transform.position = new Vector3(0f, Player.transform.position.y, Camera.main.transform.position.z);
        }



        StartScreen();
        // The speed step is passed every frame, in the menus as well as in play.
        Player.GetComponent<ThisPlayer>().MovePlayer(speedKey);
        if (started)
        {
            this.DeathZone.SetActive(true);
            // Fall distance is three times the drop below the start, rounded up: a drop of 2.1
            // units gives ceil(6.3) = 7.
            fallDistance = Mathf.Ceil((-(Player.transform.position.y - PlayerStartY)) * 3);
            FallDistanceText.text = fallDistance.ToString();

            this.DeathZone.GetComponent<Rigidbody2D>().gravityScale = 1;
            checkHighScoreLine();
            if (ButtonOffsetFromCam > -6.0f)
            {
                ButtonOffsetFromCam -= Time.deltaTime * 5;
                TapToPlay.transform.position = new Vector3(0, Camera.main.transform.position.y + ButtonOffsetFromCam, TapToPlay.transform.position.z);
            }
            if (ButtonOffsetFromCam <= -6.0f)
            {
                TapToPlay.SetActive(false);
            }
        }

        else
        {
            if (ButtonOffsetFromCam < -2.0f)
            {
                TapToPlay.SetActive(true);
                ButtonOffsetFromCam += Time.deltaTime * 5;
                TapToPlay.transform.position = new Vector3(0, Camera.main.transform.position.y + ButtonOffsetFromCam, TapToPlay.transform.position.z);
            }
        }
        // This block runs on every frame while the player stays dead, not just once.
        // hasDisplayedHighScore guards the one-time display, and clearing started stops the
        // play-only code.
        if (Player.gameObject.GetComponent<ThisPlayer>().Dead)
        {
            if (AnnouncementToShow.Equals("1"))
            {
                this.AnnouncementButton.SetActive(true);
            }

            // newHighScore stays set, so after a record these writes repeat on every dead frame,
            // and the label takes the new line position on the next OnGUI pass.
            if (newHighScore)
            {
                this.HighScoreLine.transform.position = new Vector3(this.HighScoreLine.transform.position.x, HighScorePosition, this.HighScoreLine.transform.position.z);
                PlayerPrefs.SetFloat("HighScorePosition", HighScorePosition);
                PlayerPrefs.SetString("PrevHighScoreName", playerName);
                SetHighScoreLabelPos = true;
            }
            if (!hasDisplayedHighScore)
            {
                hasDisplayedHighScore = true;
                HighScoreDisplay.SetActive(true);
                // From here on OnGUI no longer draws the record name, and the line is hidden while
                // the display shows the score.
                this.HighScoreLine.SetActive(false);
            }

            if (scallingUp && scale < 0.69f)
            {
                scale = scale + Time.deltaTime;
                Player.transform.localScale = new Vector3(scale, scale, scale);
            }

            if (TheDropText.transform.position.y > Player.transform.position.y + 3.5f)
            {
                TheDropText.transform.position = new Vector3(TheDropText.transform.position.x, TheDropText.transform.position.y - (Time.deltaTime * 5), TheDropText.transform.position.z);
            }
            Player.GetComponent<Collider2D>().isTrigger = true;

            started = false;

            // The stored high score only ever rises: with 40 stored, a fall of 57 stores 57 and a
            // fall of 30 leaves 40.
            if (fallDistance > PlayerPrefs.GetFloat("HighScore"))
            {
                PlayerPrefs.SetFloat("HighScore", fallDistance);
            }
            HighScoreText.text = PlayerPrefs.GetFloat("HighScore").ToString();

            // While dead, the camera locks to the player's y.
            Camera.main.transform.position = new Vector3(Camera.main.transform.position.x, Player.transform.position.y, Camera.main.transform.position.z);
        }
        else
        {
            // The announcement button is offered only while the player is dead.
            this.AnnouncementButton.SetActive(false);
        }

        if (TheDropText.transform.position.y > Player.transform.position.y + 7)
        {
            TheDropText.transform.position = new Vector3(TheDropText.transform.position.x, Player.transform.position.y + 7, TheDropText.transform.position.z);
        }

        if (started)
        {
            // During play the camera only moves down: with the offset at -2.8 and the player at y
            // -10, a camera above -12.8 is pulled to -12.8, and it never follows the player back
            // up.
            if (Camera.main.transform.position.y > Player.transform.position.y + cameraPlayerOffset)
            {
                Camera.main.transform.position = new Vector3(Camera.main.transform.position.x, Player.transform.position.y + cameraPlayerOffset, Camera.main.transform.position.z);
            }
        }

        if (Player.GetComponent<ThisPlayer>().isSpeeding)
        {
            // Speeding lets the player get closer to the camera centre by raising the offset
            // toward 0.
            if (cameraPlayerOffset < 0f)
            {
                cameraPlayerOffset += Time.deltaTime * 5f;
            }
        }

        else
        {
            if (cameraPlayerOffset > normalCameraPlayerOffset)
            {
                cameraPlayerOffset -= Time.deltaTime * 5f;
            }
        }

    }

}
