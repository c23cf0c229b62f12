/*
 * Holds game-wide state in statics: platform links, language, current and saved level, score and
 * coins, and the score kept for ranking. Initialize runs its body only once, guarded by
 * isInitialized. It loads saved progress from PlayerPrefs and sets up the text, window,
 * leaderboard and achievement helpers. NewGame or LoadGame seeds the current values, NextLevel
 * advances them, and SaveProgress and SetRankedScore persist them.
 */
using UnityEngine;

[System.Serializable]
public class GameManager : MonoBehaviour 
{
	public static RuntimePlatform PLATFORM;
	public static string URL_DIGITAL_STORE;
	public static string URL_RANKING = "http://www.game-studio.example/facebook/ranking/index.php?d=";
	public static int ID_GAME = 5;
	public static int ID_RANKING = 5;
	public static string URL_FULL_GAME = string.Empty;
	public static string LANGUAGE = string.Empty;
	
	public static int DIRECTION_UP = 0;
	public static int DIRECTION_DOWN = 1;
	public static int DIRECTION_LEFT = 2;
	public static int DIRECTION_RIGHT = 3;
	public static int LOAD_OPENING = 0;
	public static int LOAD_MENU = 1;
	public static int LOAD_LEVELS = 2;
	public static int LAST_DEMO_LEVEL = 5;
	
	public static bool IS_DEMO = false;	
	
	/*
	 * CONTINUE METHOD
	 */
	public static int currentLevelUntouchable;
	public static int currentLevel;
	 
	/*
	 * Store score
	 */
	public static int currentScore;
	public static int currentCoins;
	
	/*
	 * Characters mixed into the ranking score string
	 */
	private static string[] ALPHANUMERIC = new string[]{"1", "p", "0", "4", "5", "6", "7", "8", "6", "j", "0", "4", "9"};
	
	/*
	 * STORE GAME
	 */
	public static int storedScore;
	public static int storedLevel;
	public static int storedCoins;
	
	/*
	 * RANKED SCORE
	 */
	public static int rankedScore;
	
	/*
	 * Authorize user to recover game progress
	 */
	public static bool allowContinue;
	
	/*
	 * USED FOR ACHIVEMENTS
	 */
	public static int levelsCompletedAlive;
	public static bool levelCleardAlive;
	
	/*
	 * Initialize
	 */
	
	private static bool isInitialized;
	
	public static void Initialize()
	{
		if(!GameManager.isInitialized)
		{
			GameManager.SetLanguage();
			TextLibrary.Initialize();
			WindowManager.Initialize();
			
			// Only iPhone gets its own store link; every other platform uses the other store link,
			// and both branches set the same full-game link.
			if(Application.platform == RuntimePlatform.IPhonePlayer)
			{
				GameManager.URL_DIGITAL_STORE = "http://game-studio.example/games/iphone/";
				GameManager.URL_FULL_GAME = "http://itunes.apple.com/us/app/submarine-crusher-gold/idYOUR_APP_ID?l=es&ls=1&mt=8";
			} else {
				GameManager.URL_DIGITAL_STORE = "http://game-studio.example/games/android/";
				GameManager.URL_FULL_GAME = "http://itunes.apple.com/us/app/submarine-crusher-gold/idYOUR_APP_ID?l=es&ls=1&mt=8";
			}
			
			GameManager.currentLevel = 1;
			
			// Only the storedLevel key decides whether continuing is allowed. Score and coins are
			// read with GetInt, which returns 0 if the key is missing.
			if(PlayerPrefs.HasKey("storedLevel"))
			{
				GameManager.storedLevel = PlayerPrefs.GetInt("storedLevel");
				GameManager.storedScore = PlayerPrefs.GetInt("storedScore");
				GameManager.storedCoins = PlayerPrefs.GetInt("storedCoins");
				GameManager.allowContinue = true;
			} else {
				GameManager.allowContinue = false;
				GameManager.storedLevel = 1;
				GameManager.storedScore = 0;
				GameManager.storedCoins = 0;
			}
			
			if(PlayerPrefs.HasKey("rankedScore"))
			{
				GameManager.rankedScore = PlayerPrefs.GetInt("rankedScore");
			} else {
				GameManager.rankedScore = 0;
			}
			
			currentLevelUntouchable = 0;
			
			levelsCompletedAlive = 0;
			levelCleardAlive = true;
			
			
			GameManager.isInitialized = true;
			
			OpenFeintController.Initialize();
			Achievement.Initialize();
		}
	}
	
	public static void NextLevel()
	{
		levelCleardAlive = true;
		OpenFeintController.SubmitHighScore(currentScore, ""+currentScore);
		GameManager.currentLevel++;
	}
	
	
	public static void BackToMenu () 
	{
		Application.LoadLevel(LOAD_MENU);
	}
	
	/// <summary>
	/// Writes to PlayerPrefs and also copies into the stored fields, so LoadGame sees the new
	/// values without reading the prefs again.
	/// </summary>
	public static void SaveProgress()
	{
		allowContinue = true;
		PlayerPrefs.SetInt("storedLevel", GameManager.currentLevel);
		PlayerPrefs.SetInt("storedScore", GameManager.currentScore);
		PlayerPrefs.SetInt("storedCoins", GameManager.currentCoins);
		
		GameManager.storedLevel = GameManager.currentLevel;
		GameManager.storedScore = GameManager.currentScore;
		GameManager.storedCoins = GameManager.currentCoins;
	}
	
	public static void SetRankedScore()
	{
		rankedScore = currentScore;
		PlayerPrefs.SetInt("rankedScore", rankedScore);
	}
	
	public static void NewGame() 
	{	
		GameManager.currentLevel = 1;
		GameManager.currentScore = 0;
		GameManager.currentCoins = 0;
	}
	
	public static void LoadGame() 
	{	
		GameManager.currentLevel = GameManager.storedLevel;
		GameManager.currentScore = GameManager.storedScore;	
		GameManager.currentCoins = GameManager.storedCoins;	
	}
	
	/// <summary>
	/// Deleting storedLevel makes the next Initialize report that there is no saved game, since
	/// that key is the only one tested.
	/// </summary>
	public static void ResetGame() 
	{	
		PlayerPrefs.DeleteKey("storedLevel");
		PlayerPrefs.DeleteKey("storedScore");
	}
	
	/// <summary>
	/// Builds the URL, then a random character, the padded game id, a random character, the padded
	/// ranking id, a random character, and seven times the score. With both ids at 5 and a score of
	/// 120, the part after the URL reads c15c15c840, where each c is a random character. The
	/// checked multiply throws OverflowException if the score times 7 exceeds the int range.
	/// </summary>
	public static string GenerateScoreString() 
	{		
		string rndChar = ALPHANUMERIC[Random.Range(0, ALPHANUMERIC.Length)];
		string idGame = (GameManager.ID_GAME <10 ? "1" : "2") + GameManager.ID_GAME;
		string rndChar2 = ALPHANUMERIC[Random.Range(0, ALPHANUMERIC.Length)];
		string idRanking = (GameManager.ID_RANKING <10 ? "1" : "2") + GameManager.ID_RANKING;
		string rndChar3 = ALPHANUMERIC[Random.Range(0, ALPHANUMERIC.Length)];
		string score =""+ checked(GameManager.currentScore*7);
		return URL_RANKING+ rndChar + idGame + rndChar2 + idRanking + rndChar3 + score;
	}
	
	/// <summary>
	/// Non-iPhone platforms take the language from the system, and iPhone from the "language" pref.
	/// Any value other than "es" ends as "en".
	/// </summary>
	public static void SetLanguage()
	{		
		if(Application.platform != RuntimePlatform.IPhonePlayer)
		{
			if(Application.systemLanguage.ToString() == "Spanish")
			{
				LANGUAGE = "es";
			} else {
				LANGUAGE = "en";
			}
			print("LANGUAGE " + LANGUAGE);
		} else {
			LANGUAGE = PlayerPrefs.GetString("language");
		}
		
		if(string.IsNullOrEmpty(LANGUAGE) || LANGUAGE != "es")
			LANGUAGE = "en";
	}
	
	public static bool IsOnline()
	{
		return (Application.internetReachability != NetworkReachability.NotReachable) ? true:false;
	}

}
