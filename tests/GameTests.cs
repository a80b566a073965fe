/*
 * Drives the game through text commands given to Player.Run (taps at screen coordinates, waits,
 * back, screen dumps, messages sent to objects) and checks the console output, the top state and
 * the saved numbers. Every test shares static state: PlayerPrefs, the state manager and data
 * singletons, and the redirected console. The assembly attribute therefore runs the tests one at a
 * time. The constructor clears saves and restarts the player before each test, and Round chains
 * one full round so a test can begin from the lose screen.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using FenvaZo;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game anew with no saved data and plays it by the player's commands.
public class GameTests
{
	public GameTests()
	{
		PlayerPrefs.DeleteAll();
		// PlayerPrefs.DeleteAll cannot reset a static field, so the hint flag is cleared by
		// reflection; without this, a test that showed the hint would stop it appearing in later
		// tests.
		typeof(MainMenuState).GetField("wasChallengesHint", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		Player.Start();
	}

	private static string Play(params string[] commands)
	{
		StringWriter output = new StringWriter();
		// A fresh writer on each call means the returned text holds only this batch's output.
		Console.SetOut(output);
		foreach (string command in commands)
			Player.Run(command);
		return output.ToString();
	}

	// Plays a round of the given score from the menu up to the lose screen, the video's offer refused.
	private static void Round(int score)
	{
		Play("tap 320 700", "wait 1");
		for (int i = 0; i < score; i++)
			Play("tap 100 100");
		Play("back", "tap 10 10");
	}

	private static string Top()
	{
		return DNStateManager.GetInstance().GetTopState().name;
	}

	[Fact]
	public void MenuStartsRoundAfterTutorialHidesButtons()
	{
		Assert.DoesNotContain("upgradePrice", Play("screen"));
		Assert.Equal(DNUtils.ToUnityColor(0x9175D9).b, MainMenuState.g_instance.buttonCharacters.stateUp.color.b);
		// Each tap after the round starts adds one point, so two taps read as 2.
		Assert.Contains("playstate/scoreText: 2", Play("tap 320 700", "wait 1", "tap 100 100", "tap 100 100", "screen"));
		Assert.Equal("playstate", Top());
	}

	[Fact]
	public void ChallengesHintAppearsOnce()
	{
		// Not over a character unlocked on entering the menu with an upgrade to buy.
		PlayerPrefs.SetInt("upgrades", 1);
		PlayerPrefs.SetInt("coins", 50);
		PlayerPrefs.SetInt("bestScore", 25);
		PlayerPrefs.SetInt("gamesPlayed", 1);
		// Restarting reloads the saved values just set, and the menu must stay on top instead of
		// the hint.
		Player.Start();
		Assert.Equal("mainmenustate", Top());
		PlayerPrefs.DeleteAll();
		Player.Start();
		Round(1);
		Play("tap 10 10");
		// The hint is shown after the first finished round, and not again after the second.
		Assert.Equal("forceshowchallengesstate", Top());
		Play("back");
		Round(1);
		Play("tap 10 10");
		Assert.Equal("mainmenustate", Top());
	}

	[Fact]
	public void UpgradeBoughtWhenAffordable()
	{
		Round(20);
		Play("tap 10 10");
		Assert.Equal("forcedbuyfirstupgradestate", Top());
		string screen = Play("back", "tap 120 168", "wait 3", "screen");
		Assert.Contains("upgradeNumber: 1", screen);
		// A coin count of 0 shows that the upgrade cost exactly what the 20-point round paid.
		Assert.Contains("coinsText: 0", screen);
	}

	[Fact]
	public void LoseScreenShowsScoreBestAndRecord()
	{
		Round(3);
		string screen = Play("screen");
		Assert.Contains("losestate/scoreLabel: 3", screen);
		// On the first round the score is itself the best, so no separate best label is drawn.
		Assert.DoesNotContain("bestScoreLabel", screen);
		Assert.Contains("My new best score is 3!", Play("tap 129 268"));
		Assert.DoesNotContain("leaderboards", Play("tap 275 268"));
		Play("back");
		Round(1);
		// A later round scoring 1 leaves the best at 3.
		Assert.Contains("losestate/bestScorePanel/bestScoreLabel: 3", Play("screen"));
		Play("tap 10 10");
		Assert.Equal("mainmenustate", Top());
	}

	[Fact]
	public void RewardCallbacksPayDoubleAndContinueRound()
	{
		Round(10);
		Play("tap 320 468", "wait 0.5");
		// A 10-point round pays 20 coins through this offer, and the reward callback sent next
		// adds nothing more.
		Assert.Equal(20, GameData.GetInstance().GetCoins());
		Play("send AndroidCustomAPI OnRewardCall double", "wait 0.5");
		Assert.Equal(20, GameData.GetInstance().GetCoins());
		Play("tap 10 10", "back", "tap 320 700", "wait 1", "tap 100 100", "back", "tap 320 568", "wait 0.1");
		// The continued round keeps its earlier point, so one more tap makes 2.
		Assert.Contains("playstate/scoreText: 2", Play("tap 100 100", "screen"));
	}

	[Fact]
	public void GiftBoxDropsOpensAndPaysOut()
	{
		Round(1);
		Play("tap 10 10", "back", "tap 440 1068", "tap 320 568", "wait 0.1");
		Assert.Equal("GiftState", Top());
		Play("tap 320 608", "wait 4");
		Assert.Equal(1, GameData.GetInstance().GetCoins());
		Play("tap 320 608", "wait 4");
		// The first box pays 1 coin and the second pays 25, giving 26.
		Assert.Equal(26, GameData.GetInstance().GetCoins());
		Play("wait 2");
		Assert.Equal("coinsshopstate", Top());
	}

	[Fact]
	public void NightModeFlipsAndPaints()
	{
		Round(1);
		Play("tap 10 10", "back", "tap 570 988");
		Assert.True(GameData.GetInstance().IsNightMode());
		Assert.Equal(DNUtils.ToUnityColor(0x1E1E32).r, PlayState.GetInstance().transform.GetChild(0).GetComponent<SpriteRenderer>().color.r);
		Play("tap 570 988");
		Assert.False(GameData.GetInstance().IsNightMode());
	}

	[Fact]
	public void ModuleCoinPricesAndThrow()
	{
		Assert.Equal("40000Coins", Module.getCoinPriceStr(2));
		// At index 6 the string lookup is empty while the int lookup gives 200000.
		Assert.Equal("", Module.getCoinPriceStr(6));
		Assert.Equal(10000, Module.getCoinPriceInt(1));
		Assert.Equal(200000, Module.getCoinPriceInt(6));
		Assert.Equal(0, Module.getCoinPriceInt(0));
		Assert.Throws<NullReferenceException>(() => Module.ThrowNull());
	}

	[Fact]
	public void EventManagerRaisesToSubscribers()
	{
		EventManager events = new EventManager();
		// Raising an event before anyone subscribes must not throw.
		events.ClickEvent(new AssetModel());
		string seen = "";
		events.initComplete += format => seen += format;
		events.click += asset => seen += "click" + asset.id;
		events.shown += asset => seen += "shown" + asset.id;
		events.error += e => seen += e.Message;
		events.InitComplete("banner");
		events.ClickEvent(new AssetModel { id = 1 });
		events.ShownEvent(new AssetModel { id = 2 });
		events.ErrorEvent(new Exception("fail"));
		// Handlers append in raise order, so this string also checks the order of calls.
		Assert.Equal("bannerclick1shown2fail", seen);
	}

	[Fact]
	public void GameDataRecordUpgradesAndCharacters()
	{
		GameData data = GameData.GetInstance();
		Assert.True(data.OnEndGame(25));
		// A score of 25 is a new record once, but not when it is only matched.
		Assert.False(data.OnEndGame(25));
		Assert.True(data.CheckNewCharacterUnlocked());
		Assert.False(data.CheckNewCharacterUnlocked());
		data.AddCoins(1000);
		while (data.CanBuyUpgrade())
			data.BuyUpgrade();
		Assert.Equal(-1, data.GetNextUpgradePrice());
		Assert.False(data.HasNewUpgrade());
		// Buying every upgrade from 1000 coins costs 770, and once none are left the price reads
		// -1.
		Assert.Equal(230, data.GetCoins());
	}
}
