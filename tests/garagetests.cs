/*
 * Drives the garage scene through the playtest helpers. Each test seeds PlayerPrefs, plays a
 * script of taps and waits, then checks labels, buttons, shown objects, clip speeds, saved prefs
 * and the logged output. The waits line up with the clip lengths that scenes.Garage sets, so a
 * button stays off until its clip has run. The prices asserted here follow from the car and level
 * prices Garage assigns.
 */
using UnityEngine;
using Xunit;

// The garage scene, a test for each thing it does, then the rules that those rest on.
public class garagetests : playtest
{
	[Fact]
	public void MenuOpensFromTheSavedState()
	{
		// With savedsound at 1, the sound-on button is the disabled one, while music, which has no
		// saved value, shows the opposite pair. With car 3 marked unlocked and selected, 3Car
		// shows with no lockobj.
		PlayerPrefs.SetInt("savednos", 7);
		PlayerPrefs.SetFloat("totalkm", 2.5f);
		PlayerPrefs.SetInt("selectedcar", 3);
		PlayerPrefs.SetInt("savedunlockedcar3", 1);
		PlayerPrefs.SetInt("savedsound", 1);
		Play();
		Assert.Equal("7", Label("nosscore").text);
		Assert.Equal("2.5", Label("kmsprice").text);
		Assert.Equal(51, Label("lblwarningnocoin").fontSize);
		Assert.True(Shown("3Car"));
		Assert.False(Shown("1Car"));
		Assert.False(Shown("lockobj"));
		Assert.False(Button("btnsoundon").enabled);
		Assert.True(Button("btnsoundoff").enabled);
		Assert.True(Button("btnmusicon").enabled);
		Assert.False(Button("btnmusicoff").enabled);
	}

	[Fact]
	public void GarageInAndOut()
	{
		// btnnext stays off until the one-second garageinanim2 clip is done. Leaving the garage
		// from car 2 brings back 1Car, not the car browsed to.
		Play("tap btngarage");
		Assert.False(Button("btnstart").isActivated);
		Assert.False(Button("btnnext").enabled);
		Play("wait 1");
		Assert.True(Button("btnnext").enabled);
		Assert.True(Button("btngarageback").isActivated);
		Assert.True(Button("btnselected").enabled);
		Play("tap btnnext", "wait 0.5", "tap btngarageback");
		Assert.False(Button("btnstart").isActivated);
		Play("wait 1");
		Assert.True(Button("btnstart").isActivated);
		Assert.False(Button("btnnext").enabled);
		Assert.True(Shown("1Car"));
		Assert.False(Shown("2Car"));
		Assert.False(Shown("lockobj"));
	}

	[Fact]
	public void BrowsingShowsEachCarsLockAndPrice()
	{
		// The lock and the Nos: 5 price for car 2 show at once, but 2Car replaces 1Car only after
		// half a second.
		Play("tap btngarage", "wait 1", "tap btnnext");
		Assert.True(Shown("lockobj"));
		Assert.Equal("Nos: 5", Label("lblsegprice").text);
		Assert.Equal("190 KMH", Label("lblspeed").text);
		Assert.True(Button("btnbuy").enabled);
		Assert.False(Button("btnselected").enabled);
		Assert.True(Shown("1Car"));
		Play("wait 0.5");
		Assert.True(Shown("2Car"));
		Assert.False(Shown("1Car"));
	}

	[Fact]
	public void BrowsingWrapsAtBothEnds()
	{
		// Going back from car 1 wraps to 5Car, priced in kms. Going on from 5Car wraps to car 1,
		// which has no lock and no price container.
		Play("tap btngarage", "wait 1", "tap btnprev", "wait 0.5");
		Assert.True(Shown("5Car"));
		Assert.Equal("Kms: 2", Label("lblsegprice").text);
		Play("tap btnnext", "wait 0.5");
		Assert.True(Shown("1Car"));
		Assert.False(Shown("lockobj"));
		Assert.False(Shown("segpricecontainer"));
		Assert.True(Button("btnselected").enabled);
	}

	[Fact]
	public void PaintPanelColoursTheShownCar()
	{
		// btncolor3 sets the colour with channels 0, 107 and 255 out of 255. Find reaches only the
		// shown car's Body_1, since the others sit under inactive cars. After closing, btnnext is
		// still off at 0.4 s and on by 0.5 s.
		Play("tap btngarage", "wait 1", "tap btnpaint");
		Assert.False(Button("btnnext").enabled);
		Play("tap btncolor3");
		Assert.Equal(new Color(0f / 255f, 107f / 255f, 255f / 255f), GameObject.Find("Body_1").GetComponent<Renderer>().material.color);
		Play("tap btnpaint", "wait 0.4");
		Assert.False(Button("btnnext").enabled);
		Play("wait 0.1");
		Assert.True(Button("btnnext").enabled);
	}

	[Fact]
	public void SelectingAnUnlockedCarSavesIt()
	{
		// A car marked unlocked offers btnselect instead of btnbuy, and selecting saves its
		// number, 2, as selectedcar.
		PlayerPrefs.SetInt("savedunlockedcar2", 1);
		Play("tap btngarage", "wait 1", "tap btnnext");
		Assert.True(Button("btnselect").enabled);
		Play("tap btnselect");
		Assert.Equal(2, PlayerPrefs.GetInt("selectedcar"));
		Assert.True(Button("btnselected").enabled);
		Assert.False(Button("btnselect").enabled);
	}

	[Fact]
	public void BuyingACarForNosUnlocksIt()
	{
		// Car 2 costs 5 nos: 12 - 5 leaves 7, which is both saved and shown, and the car unlocks
		// at once.
		PlayerPrefs.SetInt("savednos", 12);
		Play("tap btngarage", "wait 1", "tap btnnext", "tap btnbuy");
		Assert.Equal(7, PlayerPrefs.GetInt("savednos"));
		Assert.Equal("7", Label("nosscore").text);
		Assert.Equal(1, PlayerPrefs.GetInt("savedunlockedcar2"));
		Assert.False(Shown("lockobj"));
		Assert.True(Button("btnselect").enabled);
		Assert.False(Button("btnbuy").enabled);
	}

	[Fact]
	public void BuyingWithAnExactBalanceOfKms()
	{
		// A balance equal to the price is enough: 2 kms buy car 5 and leave 0.
		PlayerPrefs.SetFloat("totalkm", 2);
		Play("tap btngarage", "wait 1", "tap btnprev", "tap btnbuy");
		Assert.Equal(0f, PlayerPrefs.GetFloat("totalkm"));
		Assert.Equal("0", Label("kmsprice").text);
		Assert.Equal(1, PlayerPrefs.GetInt("savedunlockedcar5"));
	}

	[Fact]
	public void BuyingShortWarnsAndKeepsTheBalance()
	{
		// 4 nos is short of 5, so the warning shows at once but nocoinsound plays only within the
		// next 0.3 s, and nothing is spent. Two steps back from car 2 reach car 5, where 1.5 kms
		// fall short of 2.
		PlayerPrefs.SetInt("savednos", 4);
		PlayerPrefs.SetFloat("totalkm", 1.5f);
		string output = Play("tap btngarage", "wait 1", "tap btnnext", "tap btnbuy");
		Assert.Equal("Collect More Nos", Label("lblwarningnocoin").text);
		Assert.DoesNotContain("nocoinsound", output);
		Assert.Contains("sound nocoinsound", Play("wait 0.3"));
		Assert.Equal(4, PlayerPrefs.GetInt("savednos"));
		Assert.Equal(0, PlayerPrefs.GetInt("savedunlockedcar2"));
		Assert.True(Shown("lockobj"));
		Play("tap btnprev", "tap btnprev", "tap btnbuy");
		Assert.Equal("Drive More Kms", Label("lblwarningnocoin").text);
		Assert.Equal(1.5f, PlayerPrefs.GetFloat("totalkm"));
	}

	[Fact]
	public void LevelPanelOpensAndCloses()
	{
		// With level 3 unlocked, only level 2 shows its locked button. Its price button turns on
		// after the 1.5-second levelbg clip and goes off at once on back, and the menu returns a
		// second later.
		PlayerPrefs.SetInt("unlockedlevel3", 1);
		Play("tap btnlevel");
		Assert.False(Button("btnstart").isActivated);
		Assert.False(GameObject.Find("movementjs").GetComponent<EasyJoystick>().isActivated);
		Assert.True(Button("btnlevel2locked").enabled);
		Assert.False(Button("btnlevel2").enabled);
		Assert.True(Button("btnlevel3").enabled);
		Assert.False(Button("btnlevel3locked").enabled);
		Play("wait 1.5");
		Assert.True(Button("btnlevel2price").enabled);
		Assert.False(Button("btnlevel3price").enabled);
		Play("tap btnlevelback");
		Assert.False(Button("btnlevel2price").enabled);
		Assert.True(GameObject.Find("movementjs").GetComponent<EasyJoystick>().isActivated);
		Play("wait 1");
		Assert.True(Button("btnstart").isActivated);
	}

	[Fact]
	public void UnlockingALevelPaysForIt()
	{
		// 150 points buy level 2 at 100, leaving 50. The level panel hides while the confirm popup
		// plays forward at speed 1.
		PlayerPrefs.SetInt("savedpoints", 150);
		Play("tap btnlevel", "wait 1.5", "tap btnlevel2locked");
		Assert.False(Shown("levelbgtex"));
		Assert.Equal(1, Clip("unlocklevelpopup", "buyconfirmanim").speed);
		Play("tap btnbuyyes", "wait 0.5");
		Assert.Equal(50, PlayerPrefs.GetInt("savedpoints"));
		Assert.Equal("50", Label("dollarprice").text);
		Assert.Equal(1, PlayerPrefs.GetInt("unlockedlevel2"));
		Assert.True(Shown("levelbgtex"));
		Assert.True(Button("btnlevel2").enabled);
		Assert.False(Button("btnlevel2locked").enabled);
	}

	[Fact]
	public void UnlockingALevelDeclinedOrShort()
	{
		// Declining keeps the 150 points. Level 3, at 200, costs more than that, so tapping it
		// only warns and the panel stays shown.
		PlayerPrefs.SetInt("savedpoints", 150);
		Play("tap btnlevel", "wait 1.5", "tap btnlevel2locked", "tap btnbuyno", "wait 0.5");
		Assert.Equal(150, PlayerPrefs.GetInt("savedpoints"));
		Assert.Equal(0, PlayerPrefs.GetInt("unlockedlevel2"));
		Assert.True(Shown("levelbgtex"));
		Play("tap btnlevel3locked");
		Assert.True(Shown("levelbgtex"));
		Assert.Equal("No Enough Coin", Label("lblwarningnocoin").text);
	}

	[Fact]
	public void ModeButtonLoadsThePickedLevel()
	{
		// Going back from mode selection plays its clip reversed, at speed -1. Stunt mode saves
		// mode 2 and level 3; the load is still pending at 1.6 s and done by 1.7 s.
		PlayerPrefs.SetInt("unlockedlevel3", 1);
		Play("tap btnstart");
		Assert.True(Button("btnmodeback").isActivated);
		Assert.False(Button("btnstart").enabled);
		Play("tap btnmodeback");
		Assert.True(Button("btnstart").enabled);
		Assert.Equal(-1, Clip("modeselection", "selectmode").speed);
		Play("tap btnlevel", "tap btnlevel3", "tap btnstuntmode", "wait 1.6");
		Assert.Equal("garagescene", Application.loadedLevelName);
		Assert.Contains("scene level3", Play("wait 0.1"));
		Assert.Equal(3, PlayerPrefs.GetInt("selectedlevel"));
		Assert.Equal(2, PlayerPrefs.GetInt("selectedmode"));
	}

	[Fact]
	public void StartButtonLoadsLevelOne()
	{
		// Starting without picking a level saves level 0 yet still loads level1, and point mode
		// saves 1.
		Assert.Contains("scene level1", StartRun("btnpointmode"));
		Assert.Equal(0, PlayerPrefs.GetInt("selectedlevel"));
		Assert.Equal(1, PlayerPrefs.GetInt("selectedmode"));
	}

	[Fact]
	public void SettingsToggleAndSaveSoundAndMusic()
	{
		// The popup opens with its clip at speed -1 and closes at speed 3. Closing plays no sound,
		// and the setting button still clicks after btnsoundoff is tapped.
		Assert.Contains("sound btnclick", Play("tap btnsetting"));
		Assert.False(Button("btnstart").isActivated);
		Assert.Equal(-1, Clip("settingpopup", "settingpopup").speed);
		Play("tap btnsoundon", "tap btnmusicon");
		Assert.Equal(1, PlayerPrefs.GetInt("savedsound"));
		Assert.Equal(1, PlayerPrefs.GetInt("savedmusic"));
		Assert.False(Button("btnsoundon").enabled);
		Assert.True(Button("btnsoundoff").enabled);
		Assert.True(Button("btnmusicoff").enabled);
		Assert.DoesNotContain("sound", Play("tap btnsettingclose"));
		Assert.True(Button("btnstart").isActivated);
		Assert.Equal(3, Clip("settingpopup", "settingpopup").speed);
		Play("tap btnsoundoff");
		Assert.True(Button("btnsoundon").enabled);
		Assert.Contains("sound btnclick", Play("tap btnsetting"));
	}

	[Fact]
	public void NewHighScoreShowsOnTheMenuOnce()
	{
		// With the flag set, the menu plays highsound and shrinks the score font from 76 to 64 to
		// 51 in 0.2-second steps. Back from a run, the menu stays silent, though the score is
		// kept.
		PlayerPrefs.SetInt("savedhighscore", 9);
		PlayerPrefs.SetInt("ishighscore", 1);
		Assert.Contains("sound highsound", Play());
		Assert.Equal("9", Label("highscore").text);
		Assert.Equal(76, Label("highscore").fontSize);
		Play("wait 0.2");
		Assert.Equal(64, Label("highscore").fontSize);
		Play("wait 0.2");
		Assert.Equal(51, Label("highscore").fontSize);
		StartRun("btnpointmode");
		Assert.DoesNotContain("highsound", Play("tap btnclose", "wait 0.1"));
		Assert.Equal("9", Label("highscore").text);
	}

	[Fact]
	public void MoreGamesOpensTheStore()
	{
		// Tapping btnmore logs the store link it opens.
		Assert.Contains("open https://itunes.apple.com/us/app/more-games/id0000000000?mt=8", Play("tap btnmore"));
	}

	[Fact]
	public void QuitLogsTheRunTime()
	{
		// Quit makes Do return false, and the next Play shows the run-time line built from
		// Time.time.
		Play();
		Assert.False(sceneplayer.Do("quit"));
		Assert.Contains("Application ending after " + Time.time + " seconds", Play());
	}

	[Fact]
	public void ButtonsOffOrDeactivatedDoNotAnswer()
	{
		// Taps on btnnext before the garage opens, on btnlevelback before the level panel opens,
		// and on btngarage a second time all log that nothing answers.
		Assert.Contains("nothing answers at btnnext", Play("tap btnnext"));
		Assert.Contains("nothing answers at btnlevelback", Play("tap btnlevelback"));
		Play("tap btngarage");
		Assert.Contains("nothing answers at btngarage", Play("tap btngarage"));
	}
}
