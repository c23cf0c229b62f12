/*
 * Follows play from launch with real timing: the opening logos, the menu's background slide and
 * title, the click that fades to level 2, and a round left to run out untouched.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void OpeningShowsBothLogosThenLoadsTheMenu()
	{
		Host.Start();
		string first = Host.Run("wait 2", "screen");
		Assert.Contains("texture openingLogo", first);
		Assert.Contains("texture fade alpha 0", first);
		Assert.Contains("texture zenravel", Host.Run("wait 4", "screen"));
		// Level 1 has not loaded by 7.9 s but has by 9.4 s.
		Assert.DoesNotContain("level 1", Host.Run("wait 1.9"));
		Assert.Contains("level 1", Host.Run("wait 1.5"));
	}

	[Fact]
	public void MenuSlidesTheBackgroundUpThenShowsTheTitleAndMusic()
	{
		Host.Fresh();
		Scenes.Register();
		Player.LoadLevelNow(1);
		string early = Host.Run("wait 1.1", "screen");
		Assert.Contains("music menuMusic", early);
		Assert.DoesNotContain("texture title", early);
		// By 3.5 s the background has risen to 400, 288 and the title, subtitle and prompt are up.
		string shown = Host.Run("wait 2.4", "screen");
		Assert.Contains("background at 400 288", shown);
		Assert.Contains("texture title", shown);
		Assert.Contains("texture subTitle", shown);
		Assert.Contains("text \"-touch the screen-\"", shown);
	}

	[Fact]
	public void ClickOnTheMenuFadesOutAndLoadsTheLevel()
	{
		Levels.Menu();
		string leaving = Host.Run("click 400 240", "wait 0.3", "screen");
		Assert.Contains("text \"Loading . . . \"", leaving);
		Assert.Contains("music stopped", leaving);
		// currentLevel still reads 1 during the fade, and level 2 loads within the next 1.5 s.
		Assert.Equal(1, GameManager.currentLevel);
		Assert.Contains("level 2", Host.Run("wait 1.5"));
	}

	[Fact]
	public void RoundBriefsCountsDownAndEndsInTheSummary()
	{
		Host.Fresh();
		// No enemies spawn, so the 60 s run with no shots ends, after the point light dims, at 0
		// shots, 0% and the lowest band.
		EnemyManager.max_enemies_alive = 0;
		Scenes.Register();
		Player.LoadLevelNow(2);
		string briefing = Host.Run("wait 4", "screen");
		Assert.Contains("CODENAME: GIBSON", briefing);
		Assert.Contains("sound briefing x", briefing);
		Assert.Equal(0.5f, Camera.main.transform.position.y);
		string playing = Host.Run("click 400 240", "wait 1.5", "screen");
		Assert.Contains("label \"00:59\"", playing);
		Assert.Contains("label \"00000000   \"", playing);
		Assert.DoesNotContain("texture fade", playing);
		Host.Run("wait 60");
		Assert.Equal(0, Simulator.timer);
		float light = Host.Object("pointLight").light.intensity;
		string summary = Host.Run("wait 1", "screen");
		Assert.True(Host.Object("pointLight").light.intensity < light);
		summary = Host.Run("wait 6", "screen");
		Assert.Contains("0     SHOTS", summary);
		Assert.Contains("0%   ACCURACY <MONKEY WITH A GUN>", summary);
		Assert.Contains("SCORE", summary);
	}
}
