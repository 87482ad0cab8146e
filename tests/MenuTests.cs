/*
 * Checks the main menu and the mission-select screen by sending Play's text commands and asserting
 * on printed lines, scene names, object activity, text colors and saved prefs. Run takes one or
 * more command lines and returns the lines they printed; Find, Get and Scene read the loaded
 * scene. Some tests call Play.Start(null) again inside a loop or local function, so each case
 * begins afresh before setting the prefs it needs. Delays are pinned from both sides: a wait just
 * short of a delay leaves the scene unchanged, and a further 0.1 s crosses it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The main menu, the mission-select screen and the way between them.
public class MenuTests : Game
{
	[Fact]
	public void PlayButtonShowsOneAdAndLoadsMission1After18Seconds()
	{
		// Pressing play shows the interstitial ad exactly once and plays the button sound. The
		// menu buttons hide, and the loading bar, hidden at start, appears.
		string[] lines = Run("call Menu PlayGame_Button");
		Assert.Single(lines, "ad interstitial");
		Assert.Contains("sound ButtonSound", lines);
		Assert.False(Find("AllMainButtons").activeSelf);
		Assert.True(Find("LoadingBar").activeSelf);
		// After 17.9 s the menu is still loaded; a further 0.1 s crosses the 18 s delay.
		Run("wait 17.9");
		Assert.Equal("Main", Scene);
		Run("wait 0.1");
		Assert.Equal("Mission1", Scene);
	}

	[Fact]
	public void PlayPicksTheMissionAfterTheHighestSavedOne()
	{
		// Each case restarts from Start, saves its level flags, then calls PlayGame, which loads
		// at once.
		void Check(string mission, params (int level, int value)[] saved)
		{
			Play.Start(null);
			foreach (var s in saved)
				PlayerPrefs.SetInt("SavedLevel_L" + s.level + "_Done", s.value);
			Run("call Menu PlayGame");
			Assert.Equal(mission, Scene);
		}
		Check("Mission1");
		Check("Mission2", (1, 1));
		// Flags 2 and 23 each hold their own level number, so the highest, 23, leads to Mission24.
		Check("Mission24", (2, 2), (23, 23));
		// A flag counts only when it holds its own level number.
		Check("Mission1", (7, 1));
	}

	[Fact]
	public void MissionsButtonLoadsMissionSelectAfterASecondAndTheLinkAtOnce()
	{
		// After 0.6 s the menu is still loaded and after 0.7 s missions is. The MainToMissions
		// link loads missions on mouse-up without waiting.
		Run("call Menu GoToMissions_Button", "wait 0.6");
		Assert.Equal("Main", Scene);
		Run("wait 0.1");
		Assert.Equal("missions", Scene);
		Run("load Main", "up MainToMissions");
		Assert.Equal("missions", Scene);
	}

	[Fact]
	public void ExitAsksFirstAndNoBringsTheMenuBack()
	{
		// ExitWindow starts inactive because Play keeps it hidden, and it appears between 0.5 and
		// 0.6 s after the button.
		Run("call Menu ExitGame_Button", "wait 0.5");
		Assert.False(Find("ExitWindow").activeSelf);
		Run("wait 0.1");
		Assert.True(Find("ExitWindow").activeSelf);
		Assert.Contains("sound click", Run("click No", "wait 0.25"));
		Assert.False(Find("ExitWindow").activeSelf);
		Assert.True(Find("AllMainButtons").activeSelf);
		// YesExit quits between 0.2 and 0.3 s after the click, while mouse-down on Quit quits at
		// once.
		Assert.DoesNotContain("quit", Run("click YesExit", "wait 0.2"));
		Assert.Equal(new[] { "quit" }, Run("wait 0.1"));
		Assert.Equal(new[] { "quit" }, Run("down Quit"));
	}

	[Fact]
	public void RateAndStoreLinksOpenTheirPages()
	{
		// Rate prints nothing on mouse-up but turns its text blue, and opens its page 0.1 s later.
		// The store link is checked by its prefix only.
		Assert.Empty(Run("up Rate"));
		Assert.Equal(Color.blue, Get<GUIText>("RateGameText").color);
		Assert.Equal(new[] { "url www.google.com" }, Run("wait 0.1"));
		Assert.Single(Run("click TanksAds"), l => l.StartsWith("url https://play.google.com/store/apps/details?id="));
	}

	[Fact]
	public void HowToPlayTextTurnsBlue()
	{
		Assert.Empty(Run("up m", "wait 0.3"));
		Assert.Equal(Color.blue, Get<GUIText>("HowtoPlayText").color);
	}

	[Fact]
	public void MusicLivesOnAndTouchesMuteAndPlayIt()
	{
		AudioSource music = Get<AudioSource>("Music");
		Run("touch MuteMusicTex");
		Assert.False(music.isPlaying);
		Run("touch CancelMute");
		Assert.True(music.isPlaying);
		// The time scale is left at 0 to show that loading Main sets it back to 1. Finding the
		// same AudioSource after the load shows that Music survived the scene change.
		Time.timeScale = 0;
		Run("load missions");
		Assert.Same(music, Get<AudioSource>("Music"));
		Run("load Main");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ResetProgressLocksTheLevelsAgain()
	{
		PlayerPrefs.SetInt("SavedLevel_L1_Done", 1);
		PlayerPrefs.SetInt("BestScoreL1", 300);
		// The reset deletes every pref, so level 2 is locked again: its lock shows, and clicking
		// it loads nothing within 20 s.
		Run("click DeletPlayerprefs");
		Assert.Empty(PlayerPrefs.All);
		Run("load missions", "click Level2", "wait 20");
		Assert.True(Find("LockedTex2").activeSelf);
		Assert.Equal("missions", Scene);
	}

	[Fact]
	public void UnlockedLevelLoadsItsMissionAfter18SecondsAndALockedOneDoesNothing()
	{
		PlayerPrefs.SetInt("SavedLevel_L1_Done", 1);
		// One frame lets the level scripts set their locks. Only level 1's flag is saved, so level
		// 2 is open and level 3 is locked.
		Run("load missions", "wait 0.02");
		Assert.False(Find("LockedTex2").activeSelf);
		Assert.True(Find("LockedTex3").activeSelf);
		Assert.Empty(Run("click Level3", "wait 20"));
		Assert.Equal("missions", Scene);
		Assert.Equal(new[] { "sound ButtonSound" }, Run("click Level2"));
		Assert.True(Find("LoadingBar").activeSelf);
		Run("wait 17.9");
		Assert.Equal("missions", Scene);
		Assert.Equal(new[] { "ad interstitial", "scene Mission2" }, Run("wait 0.1"));
	}

	[Fact]
	public void EachLevelButtonWaitsForItsOwnPreviousMission()
	{
		// Level N unlocks on SavedLevel_L(N-1)_Done == N-1 alone; 11 and 12 wait 14 s, 13 waits 18 s.
		for (int n = 11; n <= 13; n++)
		{
			Play.Start(null);
			PlayerPrefs.SetInt("SavedLevel_L" + (n - 1) + "_Done", n - 1);
			Run("load missions", "wait 0.02");
			Assert.False(Find("LockedTex" + n).activeSelf);
			Assert.True(Find("LockedTex" + (n + 1)).activeSelf);
			Run("click Level" + n, "wait " + (n == 13 ? 17.9 : 13.9));
			Assert.Equal("missions", Scene);
			Run("wait 0.1");
			Assert.Equal("Mission" + n, Scene);
		}
	}

	[Fact]
	public void MissionSelectLeadsBackToTheMenu()
	{
		Run("load missions", "click MissionsToMain", "wait 0.04");
		Assert.Equal("missions", Scene);
		Run("wait 0.02");
		Assert.Equal("Main", Scene);
		Run("load missions", "down GoMaimLevels");
		// The two similarly named links load by index, 0 and 4 respectively.
		Assert.Equal(0, Application.loadedLevel);
		Run("load missions", "down GoMainLevels");
		Assert.Equal(4, Application.loadedLevel);
	}
}
