/*
 * Drives the title menu through the printed screen. The options button at 760, 440 opens the
 * system menu, whose entries are then pressed by label, and the button at 30, 440 opens the
 * OpenFeint dashboard. Each test starts from Levels.Menu, so the background has settled and the
 * title is up before the first click.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void OptionsButtonOpensTheSystemMenuAndHidesTheTitle()
	{
		Levels.Menu();
		string menu = Host.Run("click 760 440", "wait 0.1", "screen");
		Assert.Contains("button \"About us\"", menu);
		Assert.Contains("button \"More Games\"", menu);
		Assert.Contains("button \"Sound OFF\"", menu);
		Assert.Contains("button \"Back\"", menu);
		Assert.DoesNotContain("texture title", menu);
		Assert.DoesNotContain("touch the screen", menu);
	}

	[Fact]
	public void CreditsScrollWithinTheirLimitAndCloseToTheTitle()
	{
		Levels.Menu();
		string credits = Host.Run("click 760 440", "press About us", "wait 0.1", "screen");
		Assert.Contains("Sample Studio game", credits);
		// A downward drag from the top stops at 0, and two long upward drags overshoot the end and
		// stop at 47.
		Assert.Contains("scrollbar \"0 of 47\"", Host.Run("drag 400 100 400 400", "screen"));
		Assert.Contains("scrollbar \"47 of 47\"", Host.Run("drag 400 300 400 100", "drag 400 300 400 100", "screen"));
		string closed = Host.Run("click 749 48", "wait 0.1", "screen");
		Assert.DoesNotContain("Sample Studio game", closed);
		Assert.Contains("texture title", closed);
	}

	[Fact]
	public void MoreGamesOpensTheDigitalStore()
	{
		Levels.Menu();
		Assert.Contains("open " + GameManager.URL_DIGITAL_STORE, Host.Run("click 760 440", "press More Games"));
	}

	[Fact]
	public void SoundOffSilencesUntilSoundOn()
	{
		Levels.Menu();
		// The label names the action to take, so after Sound OFF it reads Sound ON. Pressing that
		// restarts the menu music without the briefing sound, and 0.1 s later the label reads
		// Sound OFF again.
		Assert.Contains("music stopped", Host.Run("click 760 440", "press Sound OFF", "screen"));
		string off = Host.Run("press Sound ON", "screen");
		Assert.DoesNotContain("sound briefing", off);
		Assert.Contains("music menuMusic", off);
		Assert.Contains("button \"Sound OFF\"", Host.Run("wait 0.1", "screen"));
	}

	[Fact]
	public void BackAndEscapeCloseTheMenuThenEscapeQuits()
	{
		Levels.Menu();
		Assert.DoesNotContain("button \"About us\"", Host.Run("click 760 440", "press Back", "wait 0.1", "screen"));
		Assert.DoesNotContain("button \"About us\"", Host.Run("click 760 440", "key Escape", "screen"));
		Assert.False(Player.quit);
		// Escape is held by hand: keysDown lasts only the first 0.02 s frame while keys stays
		// down. The menu closes on that press, yet the game does not quit while the key is held;
		// only a fresh Escape, with the menu closed, quits.
		Host.Run("click 760 440", "wait 0.1");
		Input.keysDown.Add(KeyCode.Escape);
		Input.keys.Add(KeyCode.Escape);
		Host.Run("wait 0.02");
		Input.keysDown.Clear();
		Assert.DoesNotContain("button \"About us\"", Host.Run("wait 0.1", "screen"));
		Input.keys.Clear();
		Assert.False(Player.quit);
		Assert.Contains("quit", Host.Run("key Escape"));
	}

	[Fact]
	public void OpenFeintButtonShowsTheSubmittedScores()
	{
		Levels.Menu();
		OpenFeintController.SubmitHighScore(120, "120");
		Assert.Contains("OpenFeint dashboard: scores [120]", Host.Run("click 30 440"));
	}

	[Fact]
	public void SpanishCultureShowsTheSpanishMenu()
	{
		Assert.Contains("-toca la pantalla-", Levels.Menu("es-ES"));
		Assert.Contains("button \"Creditos\"", Host.Run("click 760 440", "wait 0.1", "screen"));
	}

	[Fact]
	public void ButtonCustomizedSlidesBetweenItsPlacesAndHighlightsWhenHeld()
	{
		Levels.Menu();
		ButtonCustomized button = Host.Object("buttonBack").GetComponent<ButtonCustomized>();
		GUITexture texture = button.guiTexture;
		// The first vector gives the resting place, x 700, and the second the place reached after
		// ButtonEnter, x 500. The slide takes more than 0.1 s and at most 0.6 s either way.
		button.Initialize(new Texture("back"), new Vector2(-0.1f, 10), new Vector2(-0.3f, 10));
		Assert.Equal(700, texture.pixelInset.x);
		button.ButtonEnter();
		Host.Run("wait 0.1");
		Assert.False(button.IsOnTarget());
		Host.Run("wait 0.5");
		Assert.True(button.IsOnTarget());
		Assert.Equal(500, texture.pixelInset.x);
		button.ButtonExit();
		Host.Run("wait 0.6");
		Assert.Equal(700, texture.pixelInset.x);

		Input.mousePosition = new Vector3(710, 20, 0);
		Input.mouseHeld = true;
		// Point 710, 20 falls on the texture, and the highlight outlasts the release until about
		// 0.12 s later.
		Assert.True(button.CheckHitTexture());
		Input.mouseHeld = false;
		Assert.Equal(button.hilightedColor, texture.color);
		Host.Run("wait 0.12");
		Assert.Equal(button.normalColor, texture.color);
	}
}
