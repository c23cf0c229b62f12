/*
 * Covers a round from pause to summary, plus the score, timer and accuracy helpers. Most tests
 * start from Levels.Round, where no enemies spawn and play has begun, and Summary ends a round
 * early. Some tests call static or private helpers directly, through new Simulator or reflection,
 * with no level loaded.
 */
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class RoundTests
{
	/// <summary>
	/// Leaves 0.1 s on the clock so the round ends at once, then waits 5 s for the end sequence,
	/// after which a click brings up the Retry prompt.
	/// </summary>
	static void Summary()
	{
		Simulator.timer = 0.1f;
		Host.Run("wait 5");
	}

	[Fact]
	public void PauseFreezesTimeNoResumesYesLeavesForTheMenu()
	{
		Levels.Round();
		Assert.Contains("label \"Back to menu?\"", Host.Run("click 760 440", "wait 0.1", "screen"));
		float timer = Simulator.timer;
		Host.Run("wait 1");
		// While the prompt is up the timer does not move for a whole second; after No it counts
		// down again.
		Assert.Equal(timer, Simulator.timer);
		Assert.Contains("label \"00:", Host.Run("press No", "wait 1", "screen"));
		Assert.True(Simulator.timer < timer);
		Assert.Contains("label \"Back to menu?\"", Host.Run("key Escape", "screen"));
		string leaving = Host.Run("press Yes", "wait 1", "screen");
		Assert.Contains("text \"Loading . . . \"", leaving);
		Assert.DoesNotContain("level 1", leaving);
		Assert.Contains("level 1", Host.Run("wait 3"));
	}

	[Fact]
	public void PauseInTheBriefingResumesTheBriefingAndItsFade()
	{
		Host.Fresh();
		Scenes.Register();
		EnemyManager.max_enemies_alive = 0;
		Player.LoadLevelNow(2);
		// Pausing at 1 s, before the briefing is clicked away, leaves the state in STATE_BRIEFING
		// after No, and the later click still lifts the fade and starts play.
		Assert.Contains("label \"Back to menu?\"", Host.Run("wait 1", "key Escape", "screen"));
		Host.Run("press No", "wait 0.1");
		Assert.Equal(Simulator.STATE_BRIEFING, Simulator.state);
		Assert.DoesNotContain("texture fade", Host.Run("click 400 240", "wait 1.5", "screen"));
		Assert.True(Simulator.IsPlaying());
	}

	[Fact]
	public void RetryFromTheSummaryStartsANewRound()
	{
		Levels.Round();
		Summary();
		Assert.Contains("label \"Retry?\"", Host.Run("click 400 240", "screen"));
		Assert.Contains("level 2", Host.Run("press Yes", "wait 4"));
		// Yes reloads level 2 with score 0 and a full 60 s timer and shows the briefing again; No
		// at the second summary returns to level 1.
		Assert.Equal(0, GameManager.currentScore);
		Assert.Equal(60, Simulator.timer);
		Assert.Contains("ACCESS TO THE SYSTEM", Host.Run("wait 2", "screen"));
		Host.Run("click 400 240", "wait 1.5");
		Summary();
		Assert.Contains("level 1", Host.Run("click 400 240", "press No", "wait 4"));
	}

	[Fact]
	public void WarningSoundsEachSecondBelowTenThenTheRoundEnds()
	{
		Levels.Round();
		Simulator.timer = 10.4f;
		// With 10.4 s left, the first warning plays once within 1.5 s; 9.5 s later the screen
		// lists it as x9 and the round has timed out.
		Assert.Contains("sound warning\n", Host.Run("wait 1.5", "screen").Replace("\r", ""));
		Assert.False(Simulator.timeOver);
		Assert.Contains("sound warning x9", Host.Run("wait 9.5", "screen"));
		Assert.True(Simulator.timeOver);
	}

	[Fact]
	public void SummaryRatesTheAccuracyAndSubmitsTheScore()
	{
		Levels.Round();
		Levels.Spawn(Levels.Enemies.enemyCapsule, 3, 1);
		// One hit on the capsule at 3, 1 and three misses near the corners make 1 of 4 shots, 25%.
		// That is the first value of the ARE U DRUNK? band, and the capsule's 12 points are the
		// score submitted.
		Host.Run("wait 0.1", Levels.Click(3, 1), "wait 0.5", "click 100 100", "wait 0.5", "click 700 400", "wait 0.5", "click 100 400", "wait 1");
		Assert.Equal(4, Simulator.shots);
		Assert.Equal(1, Simulator.shotsSucces);
		Summary();
		string summary = Host.Run("wait 5", "screen");
		Assert.Contains("25%   ACCURACY <ARE U DRUNK?>", summary);
		Assert.Contains("12      SCORE", summary);
		Assert.Equal(new[] { 12 }, OpenFeintController.submittedScores);
	}

	[Fact]
	public void LiteEditionShowsTheBannerOfflineAndTheFullGameLinkOnline()
	{
		Levels.Round();
		Assert.Contains("label \"fullGameBanner\"", Host.Run("screen"));
		Host.Fresh();
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Player.LoadLevelNow(2);
		Host.Run("wait 1.5", "click 400 240", "wait 1.5");
		Assert.DoesNotContain("fullGameBanner", Host.Run("screen"));
		string leaving = Host.Run("key Escape", "press Yes", "wait 0.5", "screen");
		string fullGame = TextLibrary.GetString(TextLibrary.TEXT_FULL_GAME);
		Assert.Contains("button \"" + fullGame + "\"", leaving);
		Assert.Contains("open " + GameManager.URL_FULL_GAME, Host.Run("press " + fullGame));
	}

	[Fact]
	public void GameManagerSavesLoadsResetsRanksAndPostsProgress()
	{
		Host.Fresh();
		GameManager.Initialize();
		Assert.False(GameManager.allowContinue);
		GameManager.currentLevel = 3;
		GameManager.currentScore = 100;
		GameManager.currentCoins = 7;
		GameManager.SaveProgress();
		GameManager.storedCoins = 0;
		// Clearing the private flag, as Host.Fresh does, lets the second Initialize run like a new
		// launch over the saved prefs, which turns allowContinue on.
		typeof(GameManager).GetField("isInitialized", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
		GameManager.Initialize();
		Assert.True(GameManager.allowContinue);
		GameManager.currentScore = 0;
		GameManager.LoadGame();
		Assert.Equal(3, GameManager.currentLevel);
		Assert.Equal(100, GameManager.currentScore);
		Assert.Equal(7, GameManager.currentCoins);
		// ResetGame drops storedLevel but leaves currentScore at 100, which SetRankedScore stores;
		// by the time NextLevel has run, 100 is the one submitted score.
		GameManager.ResetGame();
		Assert.False(PlayerPrefs.HasKey("storedLevel"));
		GameManager.SetRankedScore();
		Assert.Equal(100, PlayerPrefs.GetInt("rankedScore"));
		GameManager.NextLevel();
		Assert.Equal(4, GameManager.currentLevel);
		Assert.Equal(new[] { 100 }, OpenFeintController.submittedScores);
		Host.output.GetStringBuilder().Clear();
		new Simulator().Post();
		// Post prints a single open line: URL_RANKING followed by a payload held to fixed
		// character classes and digits.
		Assert.Matches("^open " + Regex.Escape(GameManager.URL_RANKING) + "[1p04-9j]15[1p04-9j]15[1p04-9j]700\\s*$", Host.output.ToString());
	}

	[Fact]
	public void AccuracyBandsTurnAtTheirEdges()
	{
		Host.Fresh();
		TextLibrary.Initialize();
		MethodInfo status = typeof(Simulator).GetMethod("GetAccuracyStatus", BindingFlags.Instance | BindingFlags.NonPublic);
		Simulator simulator = new Simulator();
		string[] bands = { "MONKEY WITH A GUN", "MONKEY WITH A GUN", "ARE U DRUNK?", "ARE U DRUNK?", "GOOD BOY!", "GOOD BOY!", "EAGLE EYE!!", "EAGLE EYE!!", "----GOD----" };
		// Values are paired across each edge, so 25, 50, 75 and 99 are each the first value of the
		// next band.
		int[] accuracies = { 0, 24, 25, 49, 50, 74, 75, 98, 99 };
		for (int i = 0; i < accuracies.Length; i++)
			Assert.Equal(bands[i], status.Invoke(simulator, new object[] { accuracies[i] }));
	}

	[Fact]
	public void TimerAndScoreStringsPadAndRound()
	{
		Assert.Equal("02:05", CustomTools.GetTimerString(125.4f));
		// 125.4 s gives 02:05 and 9.4 s gives 00:09; scores pad to eight places with zeros or with
		// spaces.
		Assert.Equal("00:09", CustomTools.GetTimerString(9.4f));
		Assert.Equal("00000042", CustomTools.GetScoreDigit(42));
		Assert.Equal("12345678", CustomTools.GetScoreDigit(12345678));
		Assert.Equal("      42", CustomTools.GetScoreDigitSpace(42));
	}

	[Fact]
	public void ScoreCatchesUpByHalvesThenByTensWithoutOvershooting()
	{
		Simulator simulator = new Simulator();
		GameManager.currentScore = 0;
		Simulator.desireScore = 1000;
		// A gap of 1000 closes by half, to 500; a gap of 50 closes by 10; a gap of 5 closes
		// exactly, without overshoot.
		simulator.UpdateScore();
		Assert.Equal(500, GameManager.currentScore);
		GameManager.currentScore = 950;
		simulator.UpdateScore();
		Assert.Equal(960, GameManager.currentScore);
		GameManager.currentScore = 995;
		simulator.UpdateScore();
		Assert.Equal(1000, GameManager.currentScore);
	}
}
