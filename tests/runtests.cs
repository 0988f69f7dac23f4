/*
 * Drives the level scene that scenes.Run builds. Each test starts a run with the point or stunt
 * mode button, then plays enters, drives, taps and waits. It then checks labels, shown
 * teleporters, the battery and the saved prefs. Point runs score nos by collecting teleporters one
 * at a time, stunt runs score by distance, and the battery counts down from 30 to the continue
 * popup.
 */
using UnityEngine;
using Xunit;

// The driving run, a test for each thing it does, then the rules that those rest on.
public class runtests : playtest
{
	/// <summary>
	/// The lookup by name happens on each use, so it finds the current scene's timer after a
	/// reload.
	/// </summary>
	static testingtimercs Timer
	{
		get { return GameObject.Find("timer").GetComponent<testingtimercs>(); }
	}

	static EnergyBar Battery
	{
		get { return GameObject.Find("battery").GetComponent<EnergyBar>(); }
	}

	[Fact]
	public void PointRunCollectsTeleportersInTurn()
	{
		// The arrow first faces from the car at the origin to Teleporter 0 at (10, 0, 20), then to
		// Teleporter 1 at (20, 0, 20) once the first is collected.
		StartRun("btnpointmode");
		Assert.Equal("0", Label("lblachieve").text);
		Assert.Equal("textnos", GameObject.Find("imgachieve").GetComponent<GUITexture>().texture.name);
		Assert.True(Shown("arrowmesh"));
		Assert.True(Shown("Teleporter 0"));
		Assert.False(Shown("Teleporter 1"));
		Assert.Equal(new Vector3(10, 0, 20).normalized, GameObject.Find("Arrow").transform.forward);
		Assert.Contains("sound coinsound", Play("enter Teleporter 0"));
		Assert.Equal("1", Label("lblachieve").text);
		Assert.Equal(1, PlayerPrefs.GetInt("savednos"));
		Assert.False(Shown("Teleporter 0"));
		Assert.True(Shown("Teleporter 1"));
		Assert.Equal(new Vector3(20, 0, 20).normalized, GameObject.Find("Arrow").transform.forward);
	}

	[Fact]
	public void RunWithNoSavedModeCountsAsAPointRun()
	{
		// selectedmode is set to 0 before the 1.8 s load, yet the run still collects like a point
		// run and saves 1 as the high score.
		Play("tap btnstart", "tap btnpointmode");
		PlayerPrefs.SetInt("selectedmode", 0);
		Play("wait 1.8", "enter Teleporter 0");
		Assert.Equal("1", Label("lblachieve").text);
		Assert.True(Shown("Teleporter 1"));
		Play("wait 30.1");
		Assert.Equal(1, PlayerPrefs.GetInt("savedhighscore"));
	}

	[Fact]
	public void LastTeleporterStartsTheRoundAgain()
	{
		// Teleporter 3 shows after three pickups. Entering it scores the fourth, saving 5 + 4 = 9
		// nos, and shows Teleporter 0 again.
		PlayerPrefs.SetInt("savednos", 5);
		StartRun("btnpointmode");
		Play("enter Teleporter 0", "enter Teleporter 1", "enter Teleporter 2");
		Assert.True(Shown("Teleporter 3"));
		Assert.Contains("sound coinsound", Play("enter Teleporter 3"));
		Assert.Equal("4", Label("lblachieve").text);
		Assert.Equal(9, PlayerPrefs.GetInt("savednos"));
		Assert.True(Shown("Teleporter 0"));
		Assert.False(Shown("Teleporter 3"));
	}

	[Fact]
	public void StuntRunShowsAndSavesTheDistance()
	{
		// Stunt mode shows all four teleporters and no arrow. 2.5 km driven shows as KM: 2.5, and
		// a teleporter entered is hidden and the next shown, with no nos earned.
		StartRun("btnstuntmode");
		Assert.Equal("textkms", GameObject.Find("imgachieve").GetComponent<GUITexture>().texture.name);
		Assert.False(Shown("arrowmesh"));
		Assert.True(Shown("Teleporter 0") && Shown("Teleporter 1") && Shown("Teleporter 2") && Shown("Teleporter 3"));
		Play("drive 2.5");
		Assert.Equal("KM: 2.5", Label("lblachieve").text);
		Assert.Equal(2.5f, PlayerPrefs.GetFloat("kmpassed"));
		Assert.Contains("sound coinsound", Play("enter Teleporter 1"));
		Assert.False(Shown("Teleporter 1"));
		Assert.True(Shown("Teleporter 2"));
		Assert.Equal(0, PlayerPrefs.GetInt("savednos"));
	}

	[Fact]
	public void BatteryRunsDownBlinksAndEnds()
	{
		// The battery follows the timer truncated to an int, 24 after 5 s. The camera is shown at
		// 19 s and differs between 20 and 20.5 s. At 30 s the controls hide and the popup plays
		// forward.
		Assert.Contains("sound bgsound", StartRun("btnpointmode"));
		Assert.Equal(30, Battery.valueMax);
		Play("wait 5");
		Assert.Equal((int)Timer.mytimer, Battery.valueCurrent);
		Assert.Equal(24, Battery.valueCurrent);
		Play("wait 14");
		Assert.True(Shown("batterycamera"));
		Play("wait 1");
		bool shown = Shown("batterycamera");
		Play("wait 0.5");
		Assert.NotEqual(shown, Shown("batterycamera"));
		Assert.True(Shown("rcccontrol"));
		Play("wait 10");
		Assert.False(Shown("rcccontrol"));
		Assert.Equal(0, Battery.valueCurrent);
		Assert.Equal(1, Clip("contpopup", "continuepopup").speed);
	}

	[Fact]
	public void MusicOffPlaysNoRunMusic()
	{
		PlayerPrefs.SetInt("savedmusic", 1);
		Assert.DoesNotContain("bgsound", StartRun("btnpointmode"));
	}

	[Fact]
	public void ContinueYesRestartsWithOneNewAd()
	{
		StartRun("btnpointmode");
		Play("wait 30", "tap btncontyes");
		// Each yes leaves exactly one object tagged newad and puts the timer back above 29, with
		// the controls and camera shown.
		Assert.Single(GameObject.FindGameObjectsWithTag("newad"));
		Assert.True(Timer.mytimer > 29);
		Assert.True(Shown("rcccontrol"));
		Assert.True(Shown("batterycamera"));
		Assert.Equal(-1, Clip("contpopup", "continuepopup").speed);
		Play("wait 30");
		Assert.False(Shown("rcccontrol"));
		Play("tap btncontyes");
		Assert.Single(GameObject.FindGameObjectsWithTag("newad"));
	}

	[Fact]
	public void ContinueNoEndsTheRun()
	{
		// No plays the click, logs noclicked and reverses the popup. level1 is still loaded at 1.9
		// s and the garage by 2.0 s, with the 2 km driven added to totalkm.
		StartRun("btnstuntmode");
		Play("drive 2", "wait 30");
		string output = Play("tap btncontno");
		Assert.Contains("sound btnclick", output);
		Assert.Contains("noclicked", output);
		Assert.Equal(-1, Clip("contpopup", "continuepopup").speed);
		Play("wait 1.9");
		Assert.Equal("level1", Application.loadedLevelName);
		Assert.Contains("scene garagescene", Play("wait 0.1"));
		Assert.Equal(2f, PlayerPrefs.GetFloat("totalkm"));
	}

	[Fact]
	public void ContinueNoIsSilentWithSoundOff()
	{
		// With savedsound at 1, the no button plays nothing.
		PlayerPrefs.SetInt("savedsound", 1);
		StartRun("btnpointmode");
		Play("wait 30");
		Assert.DoesNotContain("sound", Play("tap btncontno"));
	}

	[Fact]
	public void CloseAddsTheRunsKmsToTheTotal()
	{
		// Closing adds the run's 3 km to 1.5 for 4.5, which the garage shows 0.02 s later.
		PlayerPrefs.SetFloat("totalkm", 1.5f);
		StartRun("btnstuntmode");
		Assert.Contains("scene garagescene", Play("drive 3", "tap btnclose"));
		Assert.Equal(4.5f, PlayerPrefs.GetFloat("totalkm"));
		Play("wait 0.02");
		Assert.Equal("4.5", Label("kmsprice").text);
	}

	[Fact]
	public void PointRunAfterAStuntRunAddsNoKms()
	{
		// The 4 km from the stunt run are not added a second time when a later point run closes.
		StartRun("btnstuntmode");
		Play("drive 4", "tap btnclose", "wait 0.1");
		StartRun("btnpointmode");
		Play("enter Teleporter 0", "tap btnclose", "wait 0.1");
		Assert.Equal(4f, PlayerPrefs.GetFloat("totalkm"));
	}

	[Fact]
	public void ResetLiftsAndShiftsTheCar()
	{
		StartRun("btnpointmode");
		// Reset moves the car from the origin to (1, 3, 0).
		Play("tap btnrefresh");
		Assert.Equal(new Vector3(1, 3, 0), GameObject.Find("car").transform.position);
	}

	[Fact]
	public void HigherScoreIsSavedAndFlaggedWhenTheBatteryRunsOut()
	{
		// Two pickups beat no record, so 2 is saved and ishighscore is set to 1.
		StartRun("btnpointmode");
		Play("enter Teleporter 0", "enter Teleporter 1", "wait 30.1");
		Assert.Equal(2, PlayerPrefs.GetInt("savedhighscore"));
		Assert.Equal(1, PlayerPrefs.GetInt("ishighscore"));
	}

	[Fact]
	public void EqualScoreKeepsTheOldRecord()
	{
		// A score of 2 equal to the saved record leaves ishighscore at 0.
		PlayerPrefs.SetInt("savedhighscore", 2);
		StartRun("btnpointmode");
		Play("enter Teleporter 0", "enter Teleporter 1", "wait 30.1");
		Assert.Equal(0, PlayerPrefs.GetInt("ishighscore"));
	}

	[Fact]
	public void StuntScoreIsReadFromTheStuntLabel()
	{
		// The stunt score comes from lblstunt, which is 3, not from the 7 km driven.
		StartRun("btnstuntmode");
		Play("drive 7");
		Label("lblstunt").text = "3";
		Play("wait 30.1");
		Assert.Equal(3, PlayerPrefs.GetInt("savedhighscore"));
	}
}
