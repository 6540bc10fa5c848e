using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each thing the game does, then the rules they rest on, each through the scenes that example/
/// builds and the commands that it takes. The engine stand-in is static: the tests, all in this one class,
/// run one at a time, each from a first launch on empty prefs.
/// </summary>
public class GameTests : IDisposable
{
	readonly StringWriter output = new StringWriter();
	readonly string prefsFile = Path.GetTempFileName();

	public GameTests()
	{
		Console.SetOut(output);
		Start();
	}

	public void Dispose()
	{
		File.Delete(prefsFile);
	}

	string Start(bool pro = false)
	{
		output.GetStringBuilder().Clear();
		Host.Start(pro, prefsFile);
		return output.ToString();
	}

	string Run(params string[] commands)
	{
		output.GetStringBuilder().Clear();
		foreach (string command in commands)
			Host.Command(command);
		return output.ToString();
	}

	static void AssertDrawn(params string[] texts)
	{
		foreach (string text in texts)
			Assert.Contains(text, Engine.controls.Select(control => control.text));
	}

	[Fact]
	public void LaunchesAreCountedAndOnlyTheFirstGivesStartingGold()
	{
		Start();
		Assert.Equal(2, PlayerPrefs.GetInt("NumberOfTimesPlayed"));
		Assert.Equal(Host.StartingGold, PlayerPrefs.GetInt("Currency"));
		Assert.Equal(300, PlayerPrefs.GetInt("Special3Cost"));
		Assert.Equal("test-TapAppleCurrency", PlayerPrefs.GetString("TapAppleCurrency"));
	}

	[Fact]
	public void ChosenAdsShowFromTheSecondLaunch()
	{
		Assert.DoesNotContain("free_games_placement", Run("frame"));
		string shown = Start();
		Assert.Contains("Upsight.sendContentRequest free_games_placement", shown);
		Assert.Contains("Upsight.sendContentRequest more_games_placement", shown);
	}

	[Fact]
	public void MenuButtonsLoadTheirScenesAfterFourFifthsOfTheClick()
	{
		AssertDrawn("X  " + Host.StartingGold);
		Assert.Contains("Sound: ButtonClicked", Run("tap Settings", "frame 6"));
		Assert.Equal("Menu", Application.loadedLevelName);
		Run("frame");
		Assert.Equal("Settings", Application.loadedLevelName);
		foreach (var (from, button, scene) in new[] { ("Menu", "Play", "LevelSelect"), ("Menu", "Credits", "Credits"),
			("Credits", "Settings", "Settings"), ("Credits", "Store", "Store"), ("Credits", "GoldStore", "Store"), ("Credits", "Home", "Menu"),
			("Credits", "Levels", "LevelSelect"), ("Credits", "Back", "Menu"), ("Score", "Shop", "Store"), ("GameOver", "Shop", "Store") })
		{
			Run("load " + from, "tap " + button, "frame 7");
			Assert.Equal(scene, Application.loadedLevelName);
		}
	}

	[Fact]
	public void FreeGoldShowsTheFetchedVideoElseAppLovinAndUpsight()
	{
		Assert.Contains("HZIncentivizedAd.show default", Run("tap FreeGold"));
		HZIncentivizedAd.show("default");
		string shown = Run("tap FreeGold");
		Assert.Contains("AppLovin.ShowRewardedInterstitial", shown);
		Assert.Contains("Upsight.sendContentRequest free_games_placement", shown);
		Assert.Contains("Upsight.sendContentRequest more_games_placement", Run("tap MoreGames"));
	}

	[Fact]
	public void SensitivityIsShownWholeAndSavedWithinOneToTen()
	{
		Run("load Settings");
		AssertDrawn("Sensitivity  3");
		Run("tap 616 560");
		AssertDrawn("Sensitivity  5");
		Assert.InRange(PlayerPrefs.GetFloat("Sensitivity"), 5, 5.1f);
		PlayerPrefs.SetFloat("Sensitivity", 15);
		Run("load Settings");
		AssertDrawn("Sensitivity  10");
		Assert.Equal(10, PlayerPrefs.GetFloat("Sensitivity"));
	}

	[Fact]
	public void CreditsShowTheNames()
	{
		Run("load Credits");
		AssertDrawn("Project Manager Ada", "Designer Ben", "Programmer Cleo", "Dan and Eve");
	}

	[Theory, InlineData(false, "Loading"), InlineData(true, "LoadingScreen")]
	public void ScoreShowsTheKillsAndNextLoadsTheNextLevel(bool pro, string loading)
	{
		Start(pro);
		PlayerPrefs.SetInt("Killed", 3);
		PlayerPrefs.SetInt("NextLevel", 4);
		Run("load Score");
		AssertDrawn("You Killed 3 Enemies");
		// The tap's own frame, as the host runs it, draws the loading screen before the level loads.
		Rect next = Engine.controls.Find(control => control.text == "Next").rect;
		Engine.tap = new Vector3(next.x + 1, next.y + 1, 0);
		output.GetStringBuilder().Clear();
		Engine.Frame();
		AssertDrawn(loading);
		Assert.Equal(pro, output.ToString().Contains("LoadLevelAsync Level4"));
		Assert.Equal("Level4", Application.loadedLevelName);
	}

	[Fact]
	public void GameOverSendsItsPlacementAndRetryLoadsTheCurrentLevel()
	{
		PlayerPrefs.SetString("CurrentLevel", "Level3");
		Assert.Contains("Upsight.sendContentRequest game_over_both", Run("load GameOver"));
		Run("tap Retry");
		Assert.Equal("Level3", Application.loadedLevelName);
	}

	[Fact]
	public void BackKeyGoesToMenuAndQuitsThereAndResumeCountsAsAppOpen()
	{
		Assert.DoesNotContain("Upsight.requestAppOpen", Run("pause"));
		Assert.Contains("Upsight.requestAppOpen", Run("resume"));
		Run("load Store", "key Escape", "frame");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.False(Engine.quitting);
		Run("key Escape");
		Assert.True(Engine.quitting);
	}

	[Fact]
	public void StoreBuysWhatTheGoldCoversAndOwnedGunsStayOwned()
	{
		PlayerPrefs.SetInt("Currency", 400);
		Run("load Store");
		AssertDrawn("100", "300", "800");
		Assert.Contains("Sound: CashRegister", Run("click Pistol"));
		AssertDrawn("Owned");
		Run("click Shotgun");
		Assert.Equal(0, PlayerPrefs.GetInt("Currency"));
		Assert.Equal(1, PlayerPrefs.GetInt("Shotgun"));
		Assert.Contains("Sound: FailSound", Run("click Sniper"));
		Assert.Equal(0, PlayerPrefs.GetInt("Sniper"));
		PlayerPrefs.SetInt("Currency", 50);
		Assert.DoesNotContain("FailSound", Run("click Pistol"));
		Assert.Equal(50, PlayerPrefs.GetInt("Currency"));
	}

	[Theory, InlineData(false), InlineData(true)]
	public void LevelButtonLoadsTheLevelOfItsName(bool pro)
	{
		Start(pro);
		Assert.Equal(pro, Run("load LevelSelect", "click Level3").Contains("LoadLevelAsync Level3"));
		Assert.Equal("Level3", Application.loadedLevelName);
	}

	[Fact]
	public void ClearingALevelUnlocksTheNextAndShowsTheScore()
	{
		Run("load Level2", "send LevelController AddGold 50");
		AssertDrawn("Enemies x 3   Gold x " + (Host.StartingGold + 50));
		Run("destroy Enemy1", "destroy Enemy2", "destroy Enemy3");
		Assert.Equal("Score", Application.loadedLevelName);
		Assert.Equal(3, PlayerPrefs.GetInt("NextLevel"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level3isUnlocked"));
		Assert.Equal(3, PlayerPrefs.GetInt("Killed"));
	}

	[Fact]
	public void ClearingLevel6WrapsNextLevelToOne()
	{
		Run("load Level6", "destroy Enemy1", "destroy Enemy2", "destroy Enemy3");
		Assert.Equal(1, PlayerPrefs.GetInt("NextLevel"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level7isUnlocked"));
	}

	[Fact]
	public void DyingOffersARevivalVideoOrLevelSelect()
	{
		Run("load Level1", "enter DeathZone Player");
		Assert.DoesNotContain("You Died!", Engine.controls.Select(control => control.text));
		Run("enter DeathZone Player");
		AssertDrawn("You Died!");
		Assert.Contains("HZIncentivizedAd.show default", Run("tap Yes", "frame"));
		Assert.DoesNotContain("You Died!", Engine.controls.Select(control => control.text));
		Run("enter DeathZone Player", "enter DeathZone Player", "tap No");
		Assert.Equal("LevelSelect", Application.loadedLevelName);
	}

	[Fact]
	public void DeathPassesOverAnObjectWithNoDamageReceiver()
	{
		Assert.DoesNotContain("has no receiver", Run("load Level1", "enter DeathZone Enemy1"));
	}

	[Fact]
	public void BoughtGunsComeIntoTheLevel()
	{
		PlayerPrefs.SetInt("Shotgun", 1);
		string shown = Run("load Level1");
		Assert.Contains("Inventory: added Shotgun", shown);
		Assert.DoesNotContain("Inventory: added Pistol", shown);
	}

	[Fact]
	public void SceneButtonsLoadTheirScenes()
	{
		Run("load LevelSelect", "click BackButton");
		Assert.Equal("Menu", Application.loadedLevelName);
		Run("load Store", "click LevelSelect");
		Assert.Equal("LevelSelect", Application.loadedLevelName);
	}

	[Fact]
	public void AdButtonsShowAHeyzapVideoWhenFetchedElseAppLovin()
	{
		HZVideoAd.show("default");
		string shown = Run("click VideoTrailer");
		Assert.Contains("AppLovin.ShowRewardedInterstitial", shown);
		Assert.Contains("Upsight.sendContentRequest game_over_both", shown);
		HZVideoAd.fetch("default");
		shown = Run("click FreeGameObject");
		Assert.Contains("HZVideoAd.show default", shown);
		Assert.DoesNotContain("AppLovin", shown);
		Assert.Contains("Upsight.sendContentRequest free_games_placement", shown);
	}

	[Fact]
	public void ImageEffectsSetTheirPropertiesAndBlit()
	{
		string shown = Run("load Level1", "render");
		Assert.Contains("Blit: ColorCorrectionRamp _RampTex=Ramp", shown);
		Assert.Contains("Blit: EdgeDetectColors _Treshold=" + 0.2f * 0.2f, shown);
	}
}
