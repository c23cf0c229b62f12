/*
 * Runs one round of the shooting level as a state machine held in the static state field. The
 * briefing text types out, a fade opens play, and a timer counts down. When the player dies or
 * time runs out, the light dims into a typed summary, after which a retry or back-to-menu choice
 * fades out and loads the next scene. Update advances the current state each frame and reads Fire1
 * and Escape, while OnGUI draws the window or overlay for that same state. The public statics,
 * such as state, timer and the shot counters, keep their values across scene loads, so Start must
 * reset them.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityScript.Lang;


[Serializable]
public class Simulator : MonoBehaviour
{
	
	/// <summary>
	/// Values of state; Update and OnGUI each branch on them, and IsPlaying tests only
	/// STATE_PLAYING.
	/// </summary>
	public const int STATE_OPENING = 0;
	public const int STATE_PLAYING = 1;
	public const int STATE_STANDBY = 2;
	public const int STATE_LEAVING_SCENE = 3;
	public const int STATE_BRIEFING = 4;
	public const int STATE_SUMMARY = 5;
	public const int STATE_RETRY = 6;
	/// <summary>
	/// Physics layer numbers; Weapon shifts LAYER_SCREEN_PLANE into a raycast mask.
	/// </summary>
	public const int LAYER_SCREEN_PLANE = 8;
	public const int LAYER_SCENERY = 9;
	public const int LAYER_ENEMY = 10;
	public const int LAYER_ENEMY_ARMORED = 13;
	public const int LAYER_ITEM = 14;
	public const int MIN_TIME_TO_GREAT_SHOT = 3;
	/// <summary>
	/// Current round state, static so other components can read it without a reference; Start sets
	/// it to STATE_BRIEFING.
	/// </summary>
	public static int state;
	/// <summary>
	/// Target score that UpdateScore moves GameManager.currentScore toward each frame, so the shown
	/// score rolls up instead of jumping.
	/// </summary>
	public static int desireScore;
	/// <summary>
	/// Seconds left in the round, starting at 60 and pinned to 0 once it runs out.
	/// </summary>
	public static float timer;
	/// <summary>
	/// Running seconds used for the cursor blink, zeroed when play opens; it advances by
	/// Time.deltaTime, so it stops while time scale is 0.
	/// </summary>
	public static double timerContinuous;
	/// <summary>
	/// Frame counter for the typing effect of the briefing and summary text.
	/// </summary>
	public static int timerBriefing;
	public static int greatShotCounter;
	public static float greatShotTimer;
	public static bool greatShotAllowed;
	public static bool timeOver;
	/// <summary>
	/// Once true during play, UpdateFrozenTime clears it after frozenTimeMax seconds; bombTime
	/// works the same way with bombTimeMax.
	/// </summary>
	public static bool frozenTime;
	public static bool bombTime;
	public static int shots;
	public static int shotsSucces;
	public static int itemsSucces;
	/// <summary>
	/// Set true on each Fire1 press and cleared by the summary, retry and back-to-menu windows.
	/// </summary>
	public static bool allowShot;
	public GUITextureControl fade;
	public GUIStyle style;
	public GUIStyle styleFullGameBanner;
	public GameObject pointLight;
	public GUISkin skin;
	public GUITextControl loading;
	private Rect timerRect;
	private Rect scoreRect;
	private bool showGameOver;
	private bool showRetryWindow;
	private bool showBackToMenuWindow;
	private bool requestBackToMenu;
	private bool requestRetry;
	private float preLightIntensity;
	/// <summary>
	/// State that BackToGame returns to; it starts at STATE_PLAYING so there is always a target.
	/// </summary>
	private int preState = STATE_PLAYING;
	/// <summary>
	/// Count of characters of the briefing or summary text shown so far; both texts reuse it, and
	/// ShowSummary resets it.
	/// </summary>
	private int briefingId;
	private int briefingTextId;
	private float frozenTimeCounter;
	private float frozenTimeMax;
	private float bombTimeCounter;
	private float bombTimeMax;
	private string summaryText;
	private bool showPrompt;
	private bool showLoading;
	private bool isOnline;
	/// <summary>
	/// Last whole second for which the countdown warning played, so the sound fires once per
	/// change.
	/// </summary>
	private int lastNumber;
	
	/// <summary>
	/// Resets every static and window flag for a fresh round, then waits in STATE_BRIEFING for a
	/// tap.
	/// </summary>
	public virtual void  Start ()
	{
		TextLibrary.Initialize();
		WindowManager.Initialize();
		
		// The margin is one fortieth of the screen height. For example, a screen 800 pixels tall
		// gives 20, placing the timer centred at the top and the score 20 pixels in from the
		// top-right corner.
		int extraOffset = Screen.height / 40;
		timerRect = new Rect(Screen.width / 2, extraOffset, 0, 0);
		scoreRect = new Rect(Screen.width - extraOffset, extraOffset, 0, 0);
		
		GameManager.currentScore = 0;
		Simulator.timer = 60;
		Simulator.timerContinuous = 0;
		timerBriefing = 0;
		// With target and current score both 0, UpdateScore stays idle until points are added.
		desireScore = GameManager.currentScore;
		
		greatShotCounter = 0;
		greatShotTimer = timer;
		greatShotAllowed = false;
		showGameOver = false;
		showRetryWindow = false;
		requestBackToMenu = false;
		requestRetry = false;
		timeOver = false;
		// Light intensity that BackToGame restores after the pause window sets the light to 0.
		preLightIntensity = 2.1f;
		briefingId = 0;
		briefingTextId = TextLibrary.TEXT_BRIEFING_1;
		frozenTime = false;
		bombTime = false;
		showLoading = false;
		frozenTimeMax = 3;
		frozenTimeCounter = 0;
		bombTimeMax = 1;
		bombTimeCounter = 0;
		shots = 0;
		shotsSucces = 0;
		itemsSucces = 0;
		showPrompt = true;
		state = STATE_BRIEFING;
		loading.Invisible();
		loading.SetFont(FontsManager.fonts[FontsManager.FONT_A]);
		loading.SetText(TextLibrary.GetString(TextLibrary.TEXT_LOADING));
		SetStyleFont(styleFullGameBanner, FontsManager.FONT_A);
		isOnline = GameManager.IsOnline();
		allowShot = true;
		
	}

	/// <summary>
	/// Advances the state machine one frame, then handles Escape and Fire1; the score roll-up runs
	/// in every state.
	/// </summary>
	public virtual void  Update ()
	{
		timerContinuous += Time.deltaTime;
		// Wraps the counter so the float cast in the blink test stays in a precise range.
		if (timerContinuous > 100000000)
			timerContinuous = 0;
		
		UpdateScore();
		if (state == STATE_BRIEFING)
			UpdateBriefing();
		else if (state == STATE_SUMMARY)   
			UpdateSummary();	
		else if (state == STATE_OPENING)
		{
			// The fade-off repeats each frame until it is done; only then does play start, with
			// the counter zeroed and the fade object disabled.
			if (!fade.IsFadeOffCompleted())
			{
				fade.FadeOff();		
			}
			else
			{
				state = STATE_PLAYING;
				timerContinuous = 0;
				fade.gameObject.active = false;					
			}
		}
		else if (state == STATE_PLAYING)
		{
			// Death or time-out moves to STANDBY, where the light dims before the summary;
			// otherwise the countdown and any timed effects advance.
			if (!Gibson.alive || timeOver)
			{
				state = STATE_STANDBY;
			}
			else
			{
				UpdateTimer();
				if (frozenTime)
				{
					UpdateFrozenTime();							
				}
				
				if (bombTime)
				{
					UpdateBombTime();							
				}
			}				
		}
		else if (state == STATE_LEAVING_SCENE) 
		{
			// Shows the loading label and fades on each frame; the scene load starts only once the
			// fade is complete.
			loading.Visible();
    		fade.FadeOn();
			if (fade.IsFadeOnCompleted())
			{
				// Each request starts its load once; the state stays until the level goes.
				if (requestBackToMenu)
				{
					requestBackToMenu = false;
					StartCoroutine(LaunchBackToMenu());
				}
				else if (requestRetry)
				{
					requestRetry = false;
					StartCoroutine(LaunchRetry());
				}
			}			
		}		
		else if (state == Simulator.STATE_STANDBY)
		{				
			// player is dead or time is over
			if (!Gibson.alive || timeOver)
			{  
				// The light dims by 0.7 per second, so from the starting 2.1 it takes about 3
				// seconds before the summary appears. The showRetryWindow check keeps the summary
				// from reopening once the retry prompt is up.
				if (pointLight.light.intensity > 0)       
					pointLight.light.intensity -= 0.7f*Time.deltaTime;
				else if (!showRetryWindow)
				{
					ShowSummary();
				}
			}
		}			
		
		// GetKey is true on every frame the key is held, so these calls repeat while it is down.
		// From the summary it opens the retry prompt; otherwise it opens the pause window.
		if(Input.GetKey(KeyCode.Escape))
		{
			if (state == STATE_SUMMARY)
				this.ShowRetryWindow();
			else			
				this.ShowBackToMenuWindow();
		}					
		
		
		// user interact operations	
		if (Input.GetButtonDown("Fire1"))
		{					
			allowShot = true;
			if (state == STATE_BRIEFING)
			{
				// The first tap during the briefing starts music track 0 and the opening fade.
				MusicManager.Play(0);
				this.Opening();
			}
			else if (state == STATE_SUMMARY)
			{
				// A tap on the summary opens the retry prompt and clears the shot counters for the
				// next round.
				ShowRetryWindow();
				shots = 0;
				shotsSucces = 0;
				itemsSucces = 0;
			}
		}
				
		
	}
		
	/// <summary>
	/// Waits 3 seconds of scaled time, which passes because Retry set time scale back to 1, then
	/// loads the level scene.
	/// </summary>
	public virtual IEnumerator LaunchRetry (){
		yield return new WaitForSeconds(3);
	    Application.LoadLevel(GameManager.LOAD_LEVELS);
	}
	
	/// <summary>
	/// Same 3-second wait as LaunchRetry, then returns to the menu.
	/// </summary>
	public virtual IEnumerator LaunchBackToMenu (){
		yield return new WaitForSeconds(3);
	    GameManager.BackToMenu();
	}	
	
	/// <summary>
	/// Types the briefing one character per frame with a blip, but only after sounds are loaded.
	/// timerBriefing is a whole number, so the modulo test passes on every frame and briefingId
	/// stops at the text length, keeping the Substring in WindowBriefing in range.
	/// </summary>
	public virtual void  UpdateBriefing ()
	{
		if (EffectManager.AreSoundsLoaded())
		{
			if ((timerBriefing % 1.0) == 0 &&  briefingId < TextLibrary.GetString(briefingTextId).Length)
			{
				EffectManager.Play(EffectManager.SFX_BRIEFING);
				briefingId++;
			}
			
			// The post-increment compares the old value, and the counter restarts after it passes
			// 100000.
			if(timerBriefing++ > 100000) 
				timerBriefing = 0;
		}
					
	}
	
	/// <summary>
	/// Same typing effect over summaryText, which ShowSummary builds before the state becomes
	/// STATE_SUMMARY.
	/// </summary>
	public virtual void  UpdateSummary ()
	{
		if (EffectManager.AreSoundsLoaded())
		{
			if ((timerBriefing % 1.0) == 0 &&  briefingId < summaryText.Length)
			{
				EffectManager.Play(EffectManager.SFX_BRIEFING);
				briefingId++;
			}
			
			if(timerBriefing++ > 100000) 
				timerBriefing = 0;
		}
					
	}	
	
	/// <summary>
	/// Counts the round down by frame time. Below ten seconds it plays a warning each time the
	/// rounded value changes: 9.4 rounds to 9 and plays once, then it plays again at 8. At zero or
	/// less it pins timer to 0 and sets timeOver, which Update turns into STANDBY.
	/// </summary>
	public virtual void  UpdateTimer ()
	{
		if (timer > 0)
		{
			timer -= Time.deltaTime;
			int number = (int)Mathf.Round(timer);
			if (number < 10 && lastNumber != number)
			{
				lastNumber = number;
				EffectManager.Play(EffectManager.SFX_WARNING);
			}
			
		}
		else 
		{
			if (timer != 0)
				timer = 0;
			timeOver = true;
		}
	}
	
	/// <summary>
	/// Moves the shown score toward desireScore by half the gap while the gap is over 100, then in
	/// steps of 10, clamped so it never overshoots. From 0 to 1000 it goes 500, 750, 875, 937, then
	/// 947 up to 997, then 1007, clamped to 1000.
	/// </summary>
	public virtual void UpdateScore ()
	{
		if (GameManager.currentScore < desireScore)
		{
			// EXPONENTIAL:
			var increment = 10;			
			if (desireScore - GameManager.currentScore  <= 100)
				GameManager.currentScore += increment;
			else 
				GameManager.currentScore += (desireScore - GameManager.currentScore ) / 2;
			
			if (GameManager.currentScore > desireScore)
				GameManager.currentScore = desireScore;
		}		
	}	
	
	/// <summary>
	/// Ends frozen time after 3 seconds of play and resets the counter for the next use.
	/// </summary>
	public virtual void  UpdateFrozenTime ()
	{
		frozenTimeCounter += Time.deltaTime;
		if (frozenTimeCounter >= frozenTimeMax)
		{
			frozenTimeCounter = 0;
			frozenTime = false;
		}						
	}
	
	public virtual void  UpdateBombTime ()
	{
		bombTimeCounter += Time.deltaTime;
		if (bombTimeCounter >= bombTimeMax)
		{
			bombTimeCounter = 0;
			bombTime = false;
		}						
	}		
	
	public static bool  IsPlaying ()
	{
		return state == Simulator.STATE_PLAYING;
	}
	
	/// <summary>
	/// The font helpers index FontsManager.fonts by id; OnGUI and each window call them on every
	/// pass because they share one style and the skin.
	/// </summary>
	public virtual void  SetFont (int fontId)
	{
		style.font = FontsManager.fonts[fontId];
	}
	
	public virtual void  SetStyleFont (GUIStyle _style, int fontId)
	{
		_style.font = FontsManager.fonts[fontId];
	}	
	
	public virtual void  SetSkinFont (int fontId)
	{
		GUI.skin.font = FontsManager.fonts[fontId];
	}	
	
	public virtual void  SetAnchor (TextAnchor anchor)
	{
		style.alignment = anchor;
	}
	
	/// <summary>
	/// Opens the URL that GameManager builds from the score.
	/// </summary>
	public virtual void  Post ()
	{
		string url = GameManager.GenerateScoreString();
		Application.OpenURL(url);		
	}
	
	
	/// <summary>
	/// Switches to STANDBY with the retry flag set, so OnGUI draws the retry prompt and pauses
	/// time.
	/// </summary>
	public virtual void  ShowRetryWindow ()
	{
		Simulator.state = STATE_STANDBY;
		showRetryWindow = true;
	}
	
	/// <summary>
	/// Builds the stats text, submits the score when Config allows OpenFeint, and switches to
	/// STATE_SUMMARY with briefingId reset so the text types from its start.
	/// </summary>
	public virtual void  ShowSummary ()
	{
		int acc;
		// Accuracy is a truncated integer percent: 6 hits from 8 shots gives 600 / 8 = 75. Zero
		// shots gives 0 instead of dividing by zero.
		if (shots > 0)
			acc = shotsSucces * 100 / shots;
		else 
			acc = 0;
		
		summaryText = 
			TextLibrary.GetString(TextLibrary.TEXT_SUMMARY_STATS) +
			CustomTools.GetScoreDigitSpace( shots ) + "     " +TextLibrary.GetString(TextLibrary.TEXT_SUMMARY_SHOOTS) + "\n\n\n" +
			CustomTools.GetScoreDigitSpace( shotsSucces ) + "     " +TextLibrary.GetString(TextLibrary.TEXT_SUMMARY_SHOOTS_SUCC) + "\n\n\n" +
			CustomTools.GetScoreDigitSpace( acc )+ "%   " + TextLibrary.GetString(TextLibrary.TEXT_SUMMARY_SHOOTS_PERCENT) + "<" + 
			GetAccuracyStatus(acc) + ">"+ "\n\n\n" +
			CustomTools.GetScoreDigitSpace( GameManager.currentScore )+ "      " + TextLibrary.GetString(TextLibrary.TEXT_SUMMARY_SCORE);
		
		briefingId = 0;
		if (Config.ALLOW_OPENFEINT)
			OpenFeintController.SubmitHighScore(GameManager.currentScore, string.Empty + GameManager.currentScore);
		Simulator.state = STATE_SUMMARY;
	}
	
	public virtual void  ShowBackToMenuWindow ()
	{
		// Pauses scaled time. BackToGame, LeaveGame and Retry each restore the scale to 1.
		// BackToGame returns to the state the pause came from; a pause while paused keeps it.
		if (state != STATE_STANDBY)
			preState = state;
		Time.timeScale = 0;
		pointLight.light.intensity = 0;
		showBackToMenuWindow = true;		
		Simulator.state = Simulator.STATE_STANDBY;
	}
	
	/// <summary>
	/// Undoes the pause by restoring the light, the time scale and the state saved by
	/// ShowBackToMenuWindow.
	/// </summary>
	public virtual void  BackToGame ()
	{
		pointLight.light.intensity = preLightIntensity;
		showBackToMenuWindow = false;
		Time.timeScale = 1;
		Simulator.state = preState;
	}
	
	/// <summary>
	/// Requests the menu load, which Update performs in STATE_LEAVING_SCENE after the fade. Time
	/// scale must be 1, or the 3-second wait in the coroutine would never pass.
	/// </summary>
	public virtual void  LeaveGame ()
	{
		state = STATE_LEAVING_SCENE;
		requestBackToMenu = true;
		showRetryWindow = false;
		showBackToMenuWindow = false;
		Time.timeScale = 1;
	}
	
	/// <summary>
	/// Same as LeaveGame, but requests a reload of the level.
	/// </summary>
	public virtual void  Retry ()
	{
		state = STATE_LEAVING_SCENE;
		requestRetry = true;
		showRetryWindow = false;
		Time.timeScale = 1;
	}
	
	/// <summary>
	/// Starts the fade-in phase and forces time scale back to 1.
	/// </summary>
	public virtual void  Opening ()
	{
		style.alignment = TextAnchor.MiddleCenter;		
		Simulator.state = Simulator.STATE_OPENING;
		Time.timeScale = 1;
	}	
	
	/// <summary>
	/// Maps accuracy to a rating: below 25, 25 to 49, 50 to 74, 75 to 98, and 99 or more give ACC_1
	/// through ACC_5, so 75 gives ACC_4.
	/// </summary>
	private string  GetAccuracyStatus (int acc)
	{
		return acc < 25 ? TextLibrary.GetString(TextLibrary.TEXT_SUMMARY_ACC_1)
							: (acc < 50 ? TextLibrary.GetString(TextLibrary.TEXT_SUMMARY_ACC_2)
								: (acc < 75 ? TextLibrary.GetString(TextLibrary.TEXT_SUMMARY_ACC_3)
									: (acc < 99 ? TextLibrary.GetString(TextLibrary.TEXT_SUMMARY_ACC_4) 
										: TextLibrary.GetString(TextLibrary.TEXT_SUMMARY_ACC_5))));		
	}
	
	/// <summary>
	/// Draws the typed part of the briefing with a trailing underscore on odd rounded seconds of
	/// timerContinuous, giving a blinking cursor. The anchor set above is overridden to upper-left
	/// for this text.
	/// </summary>
	public virtual void  WindowBriefing (int windowID)
	{		
		SetFont(FontsManager.FONT_SMALL);
		SetAnchor(TextAnchor.UpperCenter);
		style.alignment = TextAnchor.UpperLeft;
		
		showPrompt = Mathf.Round((float)timerContinuous) % 2 == 0 ? false : true;
		if (showPrompt)
			GUILayout.Label(TextLibrary.GetString(briefingTextId).Substring(0, briefingId)+"_",style);
		else 
			GUILayout.Label(TextLibrary.GetString(briefingTextId).Substring(0, briefingId),style);	
	}

	public virtual void  WindowSummary (int windowID)
	{		
		SetFont(FontsManager.FONT_SMALL);
		SetAnchor(TextAnchor.UpperCenter);
		style.alignment = TextAnchor.UpperLeft;
		
		showPrompt = Mathf.Round((float)timerContinuous) % 2 == 0 ? false : true;
		if (showPrompt)
			GUILayout.Label(summaryText.Substring(0, briefingId)+"_",style);
		else 
			GUILayout.Label(summaryText.Substring(0, briefingId),style);
		
		// OnGUI calls this on every pass, so shooting stays blocked for as long as the summary
		// shows.
		allowShot = false;
	}	
	
	/// <summary>
	/// Yes leaves for the menu; No clears allowShot and resumes the round.
	/// </summary>
	public virtual void  WindowBackToMenu (int windowID)
	{
		SetFont(FontsManager.FONT_SMALL);
		SetAnchor(TextAnchor.UpperCenter);
		GUILayout.Label(TextLibrary.GetString(TextLibrary.TEXT_BACK_MENU), style);
		if (GUI.Button(WindowManager.rectButtonYes, TextLibrary.GetString(TextLibrary.TEXT_YES)))
		{
			LeaveGame();
		}
		if (GUI.Button(WindowManager.rectButtonNo, TextLibrary.GetString(TextLibrary.TEXT_NO)))
		{
			allowShot = false;
			BackToGame();
		}		
	}

	/// <summary>
	/// Yes reloads the level and No returns to the menu, so this prompt never leads back to the
	/// summary.
	/// </summary>
	public virtual void  WindowRetry (int windowID)
	{
		SetFont(FontsManager.FONT_SMALL);
		SetAnchor(TextAnchor.UpperCenter);
		GUILayout.Label(TextLibrary.GetString(TextLibrary.TEXT_RETRY), style);
		if (GUI.Button(WindowManager.rectButtonYes, TextLibrary.GetString(TextLibrary.TEXT_YES)))
		{
			allowShot = false;
			Retry();
		}
		if (GUI.Button(WindowManager.rectButtonNo, TextLibrary.GetString(TextLibrary.TEXT_NO)))
		{
			LeaveGame();
		}		
	}	
	
	/// <summary>
	/// Resets the skin, font and anchor on each pass because the window functions change them, then
	/// draws only what the current state needs.
	/// </summary>
	public virtual void  OnGUI ()
	{
		GUI.skin = skin;
		SetFont(FontsManager.FONT_SMALL);
		SetSkinFont(FontsManager.FONT_SMALL);		
		SetAnchor(TextAnchor.UpperCenter);
		
		// playing overlay 
		if (state == Simulator.STATE_PLAYING)
		{
			// draw time and high score
			GUI.Label(timerRect, CustomTools.GetTimerString(timer), style);
			SetAnchor(TextAnchor.UpperRight);
			var combo = "";
			// The multiplier shows only from 2 up; otherwise three spaces take its place.
			if (Simulator.greatShotCounter > 1)
				combo = " x" + greatShotCounter; 
			else 
				combo = "   ";
			GUI.Label(scoreRect, CustomTools.GetScoreDigit(GameManager.currentScore) + combo, style);
			if (GUI.Button(WindowManager.rectButtonCredits, WindowManager.pauseButtonTexture, style))
				ShowBackToMenuWindow();			
			// The lite build shows the full-game banner as a plain label during play when offline;
			// while leaving the scene online, it is a clickable link instead.
			if (Config.LITE_VERSION && !isOnline)
			{
				GUI.Label(WindowManager.buttonFullGameBannerOnGame, string.Empty,styleFullGameBanner);				
			}
			
		}
		// in game overlay
		else if (state == Simulator.STATE_STANDBY)
		{
			if (showRetryWindow)
			{
				// Time stays frozen while either prompt is open, and each choice in it sets the
				// scale back to 1.
				Time.timeScale = 0;				
				GUILayout.Window(0, WindowManager.rectPopupWindow, new GUI.WindowFunction(this.WindowRetry), string.Empty);
			}
			else if (showBackToMenuWindow)
			{
				Time.timeScale = 0;
				GUILayout.Window(0, WindowManager.rectPopupWindow, new GUI.WindowFunction(this.WindowBackToMenu), string.Empty);
			}
		}
		// briefing mode
		else if (state == Simulator.STATE_BRIEFING)
		{	
			// All four windows use id 0, since only one is drawn for any state.
			GUILayout.Window(0, WindowManager.rectBriefing, new GUI.WindowFunction(this.WindowBriefing), string.Empty);
		}
		else if (state == Simulator.STATE_SUMMARY)
		{	
			GUILayout.Window(0, WindowManager.rectBriefing, new GUI.WindowFunction(this.WindowSummary), string.Empty);
		}		
		else if (state == Simulator.STATE_LEAVING_SCENE)
		{
			if (isOnline && Config.LITE_VERSION) 
				if(GUI.Button(WindowManager.buttonFullGameBanner, TextLibrary.GetString(TextLibrary.TEXT_FULL_GAME), styleFullGameBanner))
					Application.OpenURL(GameManager.URL_FULL_GAME);
		}
		
		
		
	}
	
	public virtual void  Main () {}
}
