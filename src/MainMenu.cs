/*
 * Drives the title screen: fades in, reveals the title and a blinking touch prompt, and handles
 * menus and starting a game. Update runs the fade state first (fade off at start, then fade on
 * after LaunchNewGame, ending in a level load), and only when no fade is running does it animate
 * the options, take drag input and Escape. OnGUI draws the buttons and, through the
 * showingSystemMenu and showingCredits flags, at most one of the system menu or the scrolling
 * credits window. Those flags are shared with Update, the window callbacks and the blinking
 * prompt, which all hide or show the title objects to match them.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MainMenu : MonoBehaviour {
	
	private int STATE_READY						= 0;
	private int		STATE_SHOWING_SYSTEM_MENU	= 1;
	private int		STATE_SHOWING_GAME_MENU		= 2;
	private int		STATE_SHOWING_CREDITS		= 3;
	private int		STATE_SHOWING_LEAVE_GAME	= 4;
	private int 	STATE_LEAVING_MENU			= 5;
	
	private int NUM_OF_EXTRA_OPTIONS = 4;
	private int NUM_OF_GAMEPLAY_OPTIONS = 2;
	
	public GUITextureControl	fade;
	public GUITextControl		loading;
	
	public GUIStyle				styleButtonExtrasOptions;
	public GUIStyle				styleWindowExtrasMenu;
	public GUIStyle				style;
	public GUIStyle				styleClear;	
	
	public ButtonCustomized		buttonBack;
	
	public VerticalMovement background;
	public GameObject title;
	public GameObject subTitle;
	public GUIText touchScreen;
	private bool	onFadeOff;
	private bool	onFadeOn;
	private bool	showLoading;
	/// <summary>
	/// Screen.height/10 is integer division before the float conversion: 480 gives -48 here and 12
	/// for finalOptionsY.
	/// </summary>
	private float	initOptionsY			= -Screen.height/10;
	private float	finalOptionsY			= Screen.height/40;
	private float 	currentOptionsY;
	private float 	impulse;
	private float currentImpulse;
	private float 	speedY;
	private float grav;
	private float friction;
	private bool optionsEnabled;//delay para iniciar o jogo
	private bool 	musicPlaying;
	
	private bool 	showingCredits;
	private int creditsModY;
	private int creditsCurrentY;
	private Vector3 mousePosition;
	private GUIContent contentCredits;
	private float textHeight;
	private float creditsLimit;
	private float creditsWindowVisible;
	private bool showingTitle;
	
	private bool showingSystemMenu;
	
	private int padingTopForMenuExtras;
	
	public float vSbarValue = 0;
	
	public virtual IEnumerator Start() {
		// Runs before any font or text lookup below.
		GameManager.Initialize();
		
		onFadeOff = true;
		onFadeOn  = false;
		
		showLoading = false;
		
		showingCredits = false;
		
		showingSystemMenu = false;
		
		// The credits scroll limit is built from this 10% of the window height.
		creditsWindowVisible =10 * WindowManager.rectImageAndTextWindow.height / 100;
		
		currentOptionsY = initOptionsY;
		impulse = 8;
		currentImpulse= 0;
		speedY = 0.2f;
		grav = 0.5f;
		friction = 0.8f;
		optionsEnabled = false;
		loading.Invisible();
		loading.SetText(TextLibrary.GetString(TextLibrary.TEXT_LOADING));		
		creditsCurrentY = 0;
		
		title.active = false;
		subTitle.active = false;
		showingTitle = false;
		touchScreen.gameObject.active = false;
		
		loading.SetFont(FontsManager.fonts[FontsManager.FONT_A]);
		touchScreen.font = FontsManager.fonts[FontsManager.FONT_A];
		touchScreen.text = TextLibrary.GetString(TextLibrary.TEXT_TOUCH_SCREEN);
		
		SetStyleFont(style,FontsManager.FONT_SMALL);
		SetStyleFont(styleClear,FontsManager.FONT_SMALL);
		
		// Example: height 480, button height 60, margin 4 gives (240 - 252/2) = 114, times 1.6 is
		// 182.4, cast down to 182.
		padingTopForMenuExtras = (int)(Mathf.Round(Screen.height / 2 - ((WindowManager.buttonExtraOption.height * NUM_OF_EXTRA_OPTIONS) + (style.margin.top * (NUM_OF_EXTRA_OPTIONS-1))) / 2) * 1.6f);
		
		// Music starts one second after the scene opens.
		yield return new WaitForSeconds(1f);
		MusicManager.Play(0);
	}
	
	public virtual void LaunchNewGame() {
		touchScreen.gameObject.active = false;
		GameManager.NewGame();
		// Update sees this flag once the initial fade off is done, fades on, and loads
		// GameManager.LOAD_LEVELS when the fade completes.
		onFadeOn = true;
		MusicManager.Stop();
	}
	
	public virtual void LaunchMoreGames() {
		Application.OpenURL(GameManager.URL_DIGITAL_STORE);
	}
	
	//INPUT
	public virtual void Update() {
		// The title sequence starts only after the background has stopped moving.
		if (!background.allowMovement) {
			if (!showingTitle) StartCoroutine(ActiveTitle());
			OptionsEnabled();
		}
		
		// onFadeOff is checked first, so a fade on only starts once the fade off has finished.
		if (onFadeOff) {
			if (!fade.IsFadeOffCompleted()) {
				fade.FadeOff();
			} else {
				onFadeOff=false;
			}
		} else if (onFadeOn) {
			if (!fade.IsFadeOnCompleted()) {
				loading.Visible();
				fade.FadeOn();
			} else {
				Application.LoadLevel(GameManager.LOAD_LEVELS);
			}
			
		} else {
			if (!onFadeOn && optionsEnabled) {
				// Clicks are only taken once the options have settled at finalOptionsY.
				if (currentOptionsY >= finalOptionsY) {
					currentOptionsY = finalOptionsY;
					speedY = 0;
					if (Input.GetMouseButtonDown(0)) {
						ButtonDown();
			        }
					if (Input.GetMouseButton(0)) {
						ButtonDrag();
					}
				} else {
					// currentImpulse starts at 0, so the drop comes from speedY growing by 0.5 a
					// frame: y moves by 0.2, then 0.7, then 1.2 and so on.
					currentOptionsY -= currentImpulse;
					currentImpulse*= friction;
					currentOptionsY += speedY;
					speedY+=grav; //gravity
				}
			}
			
			// Escape closes credits or the system menu first and quits only when neither is open.
			// Only the frame the key goes down counts, so a held key does not quit as well.
			if (Input.GetKeyDown(KeyCode.Escape)) {
				if (showingCredits || showingSystemMenu) {
					showingCredits = false;
					showingSystemMenu = false;
				} else {
					Quit();
				}
			}
		}
	}
	
	//ACTIONS
	public virtual void Quit() { 
		Application.Quit();
	}
	
	public virtual void OptionsEnabled() {
		optionsEnabled = true;
	}
	
	public virtual void ButtonDown() {
		if (showingCredits){
			mousePosition = Input.mousePosition;
		}
    }
	
	public virtual void ButtonDrag() {
		if (showingCredits) {
			var currentMousePosition = Input.mousePosition;
			// Screen y grows upward, so dragging up gives a negative change and scrolls the text
			// up. Example: limit 300, at -290, drag up 20 gives -310, clamped to -300.
			creditsModY = (int)(mousePosition.y - currentMousePosition.y);
			creditsCurrentY+= creditsModY;
			
			if (creditsCurrentY < -creditsLimit) {
				creditsCurrentY = (int)(-creditsLimit);
			} else if (creditsCurrentY > 0) {
				creditsCurrentY = 0;
			}
			// Storing the position each frame makes each frame's change relative to the last
			// frame, not the press point.
			mousePosition = Input.mousePosition;
		}
	}
	
	public virtual void SetSkinFont(GUISkin skin, int fontId) {
		skin.label.font = FontsManager.fonts[fontId];
		skin.window.font = FontsManager.fonts[fontId];
		skin.button.font = FontsManager.fonts[fontId];
	}
	
	public virtual void SetStyleFont(GUIStyle skin, int fontId) {
		skin.font = FontsManager.fonts[fontId];
	}
	
	public virtual IEnumerator ActiveTitle() {
		// Set before the wait so Update does not start this coroutine again on each frame of the
		// delay.
		showingTitle = true;
		yield return new WaitForSeconds(1f);
		title.active = true;
		subTitle.active = true;
		touchScreen.gameObject.active = true;
		
		// Starts the blinking of the touch prompt, which reschedules itself from then on.
		Invoke("TouchScreenState", 1f);
	}
	
	public virtual void TouchScreenState() {
		var time = 0f;
		// While a menu is open or a fade on is running the prompt is forced hidden and checked
		// again every second.
		if (!showingCredits && !showingSystemMenu && !onFadeOn) touchScreen.gameObject.active = !touchScreen.gameObject.active;
		else touchScreen.gameObject.active = false;
		// Visible for 2 seconds, hidden for 1.
		if (touchScreen.gameObject.active) time = 2; else time = 1;
		Invoke("TouchScreenState", time);
	}

	
	
	//WINDOW
	public virtual void WindowCredits(int windowID) {
		// creditsCurrentY, from 0 down to -creditsLimit, shifts the label up inside the window.
		var rectText	 = new Rect(WindowManager.rectImageAndTextWindow.x - WindowManager.rectImageAndTextWindow.width/20,creditsCurrentY,WindowManager.rectImageAndTextWindow.width,textHeight);
		GUI.Label(rectText,TextLibrary.GetString(TextLibrary.TEXT_CREDITS),styleClear);
		
		if (GUI.Button(WindowManager.rectButtonClose,WindowManager.closeTexture,styleClear)) {
			showingCredits = false;
			title.active = true;
			subTitle.active = true;
			touchScreen.gameObject.active = true;
		}
		var rectVerticalRollbar			= new Rect(WindowManager.rectImageAndTextWindow.x + WindowManager.rectButtonClose.width/20,
													WindowManager.rectButtonClose.y + WindowManager.rectButtonClose.height,
													WindowManager.rectImageAndTextWindow.width/80,
													WindowManager.rectImageAndTextWindow.height - (WindowManager.rectButtonClose.height*2));
		
		// The bar is drawn at the negated scroll offset, so it follows the drag over 0 to
		// creditsLimit.
		GUI.VerticalScrollbar(rectVerticalRollbar,0-creditsCurrentY,0.2f,0,creditsLimit);
	}
	
	public virtual void WindowSystemMenu(int windowID) {
		GUILayout.BeginVertical();
		string btnSound;
		
		// The label names the action, so it reads sound off while sound is enabled.
		if (EffectManager.isSoundEnabled) btnSound = TextLibrary.GetString(TextLibrary.TEXT_SOUND_OFF); else btnSound = TextLibrary.GetString(TextLibrary.TEXT_SOUND_ON);
		
		if( GUILayout.Button(TextLibrary.GetString(TextLibrary.TEXT_ABOUT_US_OPTION),style)) {
			EffectManager.Play(EffectManager.SFX_BRIEFING);
			showingCredits = true;
			showingSystemMenu = false;
			title.active = false;
			subTitle.active = false;
		} else if(GUILayout.Button(TextLibrary.GetString(TextLibrary.TEXT_MORE_GAMES),style)) { 
			EffectManager.Play(EffectManager.SFX_BRIEFING);
			Application.OpenURL(GameManager.URL_DIGITAL_STORE);
			showingSystemMenu = false;
			title.active = true;
			subTitle.active = true;
			touchScreen.gameObject.active = true;
		} else if(GUILayout.Button(btnSound,style)) {
			// The effect plays before the toggle, then music stops or restarts track 0 to match.
			EffectManager.Play(EffectManager.SFX_BRIEFING);
			EffectManager.isSoundEnabled = !EffectManager.isSoundEnabled;
			if (!EffectManager.isSoundEnabled){
				MusicManager.Stop();
			}else {
				MusicManager.Play(0);
			}
		} else if(GUILayout.Button(TextLibrary.GetString(TextLibrary.TEXT_BACK),style)) {
			EffectManager.Play(EffectManager.SFX_BRIEFING);
			showingSystemMenu = false;
			showingCredits = false;
			title.active = true;
			subTitle.active = true;
			touchScreen.gameObject.active = true;
		}
		GUILayout.EndVertical();
	}
	
	
	public virtual void OnGUI() {
		// Set on every pass so the buttons keep the small font.
		style.font = FontsManager.fonts[FontsManager.FONT_SMALL];
		
		if(!onFadeOn) {
			
			if(optionsEnabled) {
				
					if (!showingCredits && !showingSystemMenu) {
						// In this else-if chain a clicked button stops later buttons from being
						// drawn in that pass, so the full-screen button below cannot also start a
						// game.
						if(GUI.Button(WindowManager.rectButtonCredits,WindowManager.systemOptionsButtonTexture,styleClear)) {
							showingSystemMenu = true;
							title.active = false;
							subTitle.active = false;
							touchScreen.gameObject.active = false;
						} else if(Config.ALLOW_OPENFEINT && GUI.Button(WindowManager.rectButtonBackOnMenu,WindowManager.openFeintTexture,styleClear)) {
							OpenFeintController.OpenDashboard();
						} else if (GUI.Button(WindowManager.rectScreen,string.Empty,styleClear) && !showingCredits && !showingSystemMenu) {
							LaunchNewGame();
						}
					}
			}else {
				// Before the options are enabled, a tap anywhere starts a new game.
				if (!showingCredits && !showingSystemMenu && GUI.Button(WindowManager.rectScreen,"",styleClear)) {
					LaunchNewGame();
				}
			}
			
			if (showingSystemMenu) {
				// Padding is reapplied each pass, just before the window that uses it is drawn.
				style.padding.top = padingTopForMenuExtras;
				styleWindowExtrasMenu.padding.top = padingTopForMenuExtras;
				GUI.Window(0, WindowManager.rectImageAndTextWindow, WindowSystemMenu, "", styleWindowExtrasMenu);
				title.active = false;
				subTitle.active = false;
				touchScreen.gameObject.active = false;
			} else if (showingCredits) {
				showingSystemMenu = false;
				contentCredits	= new GUIContent(TextLibrary.GetString(TextLibrary.TEXT_CREDITS));
				textHeight		= style.CalcHeight(contentCredits,WindowManager.rectImageAndTextWindow.width);
				// textHeight is recomputed each pass from the small-font style and the window
				// width.
				if (textHeight <= WindowManager.rectImageAndTextWindow.height) creditsLimit = creditsWindowVisible; else creditsLimit= textHeight-creditsWindowVisible;
				GUI.Window(0,WindowManager.rectImageAndTextWindow,WindowCredits,"",styleWindowExtrasMenu);
			}
			
		}
	}
	
	public void Main() {}
}
