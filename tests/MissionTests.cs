/*
 * Plays the missions through Play's commands and checks the clock, kills, both failures, scoring,
 * shooting and the mission buttons. Each test loads a mission and closes the briefing with
 * CloseWtsMission_Button. It then fires with key left ctrl or touches, kills soldiers with hit
 * commands carrying the mission's bullet tag, and advances time with wait. GUI.labels is read by
 * position, with the clock first and the bullet count later, and the Label helper reads a label by
 * its prefix; prefs show saved progress and best scores.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The 24 missions: briefing, clock, kills, the two failures, scoring, shooting and their buttons.
public class MissionTests : Game
{
	[Fact]
	public void TheReadmeSessionWinsMission1()
	{
		// The README sits four folders above the test binary. Its session starts at the indented
		// play command and runs to the first blank line; trimming each line also drops a carriage
		// return.
		string readme = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "../../../../README.md"));
		string session = readme.Substring(readme.IndexOf("    call Menu PlayGame_Button"));
		string[] shown = Run(session.Split('\n').Select(l => l.Trim()).TakeWhile(l => l != "").ToArray());
		Assert.Contains("scene Mission1", shown);
		Assert.Contains("label Current Score : 558", shown);
		Assert.Contains("pref SavedLevel_L1_Done 1", shown);
	}

	[Fact]
	public void EveryMissionIsWonByKillingTheSoldiersItsBriefingAsksFor()
	{
		for (int n = 1; n <= 24; n++)
		{
			Run("load Mission" + n, "wait 0.02");
			// The briefing names the time limit and the kill count, and the clock label starts at
			// that many seconds: 45 gives 45.00.
			Match briefing = Regex.Match(Label("You have only"), @"only (\d+) Seconds to kill (\d+) Soldier");
			Assert.Equal(briefing.Groups[1].Value + ".00", GUI.labels[0]);
			Run("call ButtonsManager CloseWtsMission_Button");
			for (int i = 1; i <= int.Parse(briefing.Groups[2].Value); i++)
				Run("hit Soldier" + i + " L" + n + "-TALQA");
			// 2.1 s after the last kill, the completion screen is up and the level's flag holds
			// its own number.
			Run("wait 2.1");
			Assert.NotNull(Label("Current Score : "));
			Assert.True(Find("LevelCompleteTex").activeSelf);
			Assert.Equal(n, PlayerPrefs.GetInt("SavedLevel_L" + n + "_Done"));
		}
	}

	[Fact]
	public void TimeOutShowsItsScreenAndStopsShooting()
	{
		// One kill of three, then the clock runs down to 0.00. The failure screen follows 2.1 s
		// later, the labels are gone, and the key fires nothing, leaving all 12 bullets.
		Run("load Mission1", "call ButtonsManager CloseWtsMission_Button", "hit Soldier1 L1-TALQA", "wait 44.96");
		Assert.Equal("0.00", GUI.labels[0]);
		Run("wait 2.1");
		Assert.True(Find("MissionFailedTimerOut").activeSelf);
		Assert.True(Find("JedarAroundMe").activeSelf);
		Assert.Empty(GUI.labels);
		Assert.Empty(Run("key left ctrl"));
		Assert.Equal(12, Shoot.BulletNum);
		Assert.Equal(0, PlayerPrefs.GetInt("SavedLevel_L1_Done"));
		// Values_Awake restarts a timed-out mission: a full clock, no failure left queued.
		foreach (int n in new[] { 14, 15, 16 })
		{
			Run("load Mission" + n, "call ButtonsManager CloseWtsMission_Button", "wait 58", "call Me Values_Awake", "call ButtonsManager CloseWtsMission_Button", "wait 3");
			Assert.False(Find("MissionFailedTimerOut").activeSelf);
			Assert.NotEmpty(GUI.labels);
		}
	}

	[Fact]
	public void BulletsOutFailsOnlyWhileTwoKillsAreMissing()
	{
		// Mission14: 4 bullets for 2 soldiers in 8 seconds.
		string[] fourShots = { "call ButtonsManager CloseWtsMission_Button", "key left ctrl", "wait 1.5", "key left ctrl", "wait 1.5", "key left ctrl", "wait 1.5", "key left ctrl" };
		Run("load Mission14");
		Run(fourShots);
		Assert.Equal(0, Shoot.BulletNum);
		Run("wait 2.1");
		Assert.True(Find("MissionFailedBulletsOut").activeSelf);
		// With one soldier already down, an empty gun no longer fails the mission; instead the
		// clock runs out 3.5 s later.
		Run("load Mission14", "hit Soldier1 L14-TALQA");
		Run(fourShots);
		Run("wait 2.1");
		Assert.False(Find("MissionFailedBulletsOut").activeSelf);
		Run("wait 3.5");
		Assert.True(Find("MissionFailedTimerOut").activeSelf);
	}

	[Fact]
	public void ScoreIsTenASecondAndABulletLeftAndOnlyAHigherOneIsKept()
	{
		// Closed, then 4 frames of clock: 44.92 s and 12 bullets left make 449 + 120.
		string[] win = { "load Mission1", "call ButtonsManager CloseWtsMission_Button", "hit Soldier1 L1-TALQA", "hit Soldier2 L1-TALQA", "hit Soldier3 L1-TALQA", "wait 2.1" };
		PlayerPrefs.SetInt("BestScoreL1", 9999);
		Run(win);
		// The stored 9999 is higher, so it stays the best; a stored 1 is replaced by 569.
		Assert.Equal("Current Score : 569", Label("Current"));
		Assert.Equal("Your Best Score : 9999", Label("Your Best"));
		PlayerPrefs.SetInt("BestScoreL1", 1);
		Run(win);
		Assert.Equal(569, PlayerPrefs.GetInt("BestScoreL1"));
		Assert.Equal("Used Bullets : 0", Label("Used Bullets"));
	}

	[Fact]
	public void AShotLeavesWithItsForceAndTheRecoilReturns()
	{
		Run("load Mission1", "call ButtonsManager CloseWtsMission_Button");
		Assert.Equal(new[] { "sound BulletSound" }, Run("key left ctrl"));
		// The clone of Bullet gets a force of 45000 along -z. The recoil moves Me to (2, 4.5, 0)
		// and back within two frames.
		Assert.Equal(new Vector3(0, 0, -45000), Get<Rigidbody>("Bullet(Clone)").force);
		Assert.Equal(11, Shoot.BulletNum);
		Assert.Equal(1, Shoot.UsedBulletsNum);
		Assert.Equal(new Vector3(2, 4.5f, 0), Find("Me").transform.position);
		Run("wait 0.04");
		Assert.Equal(Vector3.zero, Find("Me").transform.position);
		// Only one of the two touches fires: the first comes 0.06 s after the key shot, inside the
		// 1.5 s gap the next test pins.
		Assert.Single(Run("touch AtleqTex", "wait 1.5", "touch AtleqTex"), "sound BulletSound");
	}

	[Fact]
	public void ShotsWaitForTheBriefingTheCooldownAndABullet()
	{
		Run("load Mission20");
		// No shot fires before the briefing closes; Mission20's bullet label reads 3.
		Assert.Empty(Run("key left ctrl"));
		Assert.Equal("3", GUI.labels[2]);
		Run("call ButtonsManager CloseWtsMission_Button", "key left ctrl");
		// After the first shot, 1.4 s is too soon and 1.5 s is enough. The third shot empties the
		// 3 bullets, so the fourth fires nothing.
		Assert.Empty(Run("wait 1.4", "key left ctrl"));
		Assert.Single(Run("wait 0.1", "key left ctrl"));
		Assert.Single(Run("wait 1.5", "key left ctrl"));
		Assert.Empty(Run("wait 1.5", "key left ctrl"));
		Assert.Equal(0, Shoot.BulletNum);
		Run("load Mission3", "call ButtonsManager CloseWtsMission_Button", "wait 0.02");
		Assert.Equal("15", GUI.labels.Last());
		for (int i = 1; i <= 8; i++)
			Run("hit Soldier" + i + " L3-TALQA");
		// Mission3 starts with 15 bullets. Once all 8 soldiers are down and the completion screen
		// is up, shooting stops and the count stays.
		Assert.Empty(Run("wait 2.1", "key left ctrl"));
		Assert.Equal(15, Shoot.BulletNum);
	}

	[Fact]
	public void BriefingClosesThenPauseAndResumeHoldTheClockAndTheLabels()
	{
		Run("load Mission1", "wait 1");
		// The clock holds at 45.00 while the briefing is open and loses one second once the
		// briefing is closed.
		Assert.Equal("45.00", GUI.labels[0]);
		Run("call ButtonsManager CloseWtsMission_Button", "wait 0.98");
		Assert.Equal("44.00", GUI.labels[0]);
		Assert.Single(Run("key left ctrl"));
		Run("call ButtonsManager Pause_Button", "wait 1");
		Assert.Equal(0, Time.timeScale);
		Assert.Empty(GUI.labels);
		Run("call ButtonsManager Resume_Button");
		// The one-second paused wait takes nothing off the clock. It shows 43.94, three 0.02 s
		// frames after 44.00, with one bullet fewer.
		Assert.Equal("43.94", GUI.labels[0]);
		Assert.Equal("11", GUI.labels[2]);
	}

	[Fact]
	public void MissionButtonsLeaveRetryOrGoOn()
	{
		// Leaving from a pause takes effect between 0.16 and 0.18 s and sets the time scale back
		// to 1.
		Run("load Mission2", "call ButtonsManager Pause_Button", "click GameToMissions", "wait 0.16");
		Assert.Equal("Mission2", Scene);
		Run("wait 0.02");
		Assert.Equal("missions", Scene);
		Assert.Equal(1, Time.timeScale);
		// The pause is not carried into the next mission.
		Run("load Mission3", "wait 0.02");
		Assert.Equal("65.00", GUI.labels[0]);
		// Each exit shows an ad and its own loading bar, spelled LoadingBar, loadingBar or
		// Loadingbar, and loads after 4 s, 6 s and 6 s respectively.
		Assert.Contains("ad interstitial", Run("load Mission2", "click GameToMissionsComp", "wait 3.9"));
		Assert.True(Find("LoadingBar").activeSelf);
		Run("wait 0.1");
		Assert.Equal("missions", Scene);
		Assert.Contains("ad interstitial", Run("load Mission5", "click RetrylevelFailed", "wait 5.9"));
		Assert.True(Find("loadingBar").activeSelf);
		Assert.Equal(new[] { "scene Mission5" }, Run("wait 0.1"));
		Run("load Mission1", "click NextMission", "wait 5.9");
		Assert.True(Find("Loadingbar").activeSelf);
		Assert.Equal(new[] { "scene Mission2" }, Run("wait 0.1"));
	}
}
