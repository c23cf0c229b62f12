/*
 * Plays the two-logo opening sequence and then goes to the main menu. Start fades off and
 * schedules ChangeTexture at 4 seconds and LoadMainMenu at 8. Each scheduled call fades on and
 * sets a request flag; Update waits for the fade to finish before acting, first swapping the logo
 * texture and fading off again, later showing the loading text and calling GameManager.BackToMenu.
 */
using UnityEngine;

[System.Serializable]
public class Opening : MonoBehaviour {
	private float 		timeOpeningLogo;
	
	public GUITextureCustomized	fade;
	public GUITextureCustomized openingLogo;
	public GUIText 	loading;
	public Texture 	zenravel;
	private bool	requestGoToMainMenu;
	private bool	requestChangeTexture;
	
	public virtual void Start() {
		// Runs before the font and text lookups in InitLoading.
		GameManager.Initialize();
		fade.SetArea(WindowManager.rectScreen);
		InitLoading();
		fade.FadeOff();
		requestGoToMainMenu = false;
		requestChangeTexture= false;
		timeOpeningLogo		= 4f;
		
		Invoke("ChangeTexture",timeOpeningLogo);
		Invoke("LoadMainMenu",timeOpeningLogo*2);
	}		
	
	public virtual void InitLoading() {
		loading.font = FontsManager.GetFont(FontsManager.FONT_A);
		loading.text = TextLibrary.GetString(TextLibrary.TEXT_LOADING);
		loading.enabled = false;
	}	
	
	public virtual void Update() {
		
		// The menu request is checked first, so it takes priority over a pending texture change.
		if (requestGoToMainMenu) {
			if (fade.IsFadeFinished()) {
				loading.enabled = true;
				GameManager.BackToMenu();
			}
		} else if (requestChangeTexture) {
			if (fade.IsFadeFinished()) {
				fade.FadeOff();
				openingLogo.Initialize(zenravel);
				// Clearing the flag stops the swap from repeating on later frames.
				requestChangeTexture = false;			
			}
		}
	}
	
	//ACTIONS
	public virtual void LoadMainMenu() {
		requestGoToMainMenu = true;
		fade.FadeOn();
	}
	
	public virtual void ChangeTexture() {
		requestChangeTexture = true;
		fade.FadeOn();
	}
	
	public void Main() {}
}
