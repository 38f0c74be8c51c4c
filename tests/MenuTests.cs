/*
 * Checks the menu on a new install. The tests cover the labels' starting values, how each button
 * starts a mode or opens an adventure, upgrade prices and their cap, and the kill counts. They
 * also check the rewarded video's growing payout and that the interstitial ad shows on Android
 * only.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void FirstStartFillsTheLabels()
	{
		Game game = Fresh.Start();
		// A new install has no money and a first rewarded video worth 100.
		Assert.Equal("Menu\n  CurrencyLabel: 0\n  RewardVideoLabel: 100\n", game.Show());
		Assert.Contains("StrengthLabel: 1\n  StrengthPriceLabel: 100\n  SpeedLabel: 1\n  SpeedPriceLabel: 100\n  StaminaLabel: 1\n  StaminaPriceLabel: 100\n", game.Run("UpgradesClicked"));
		// 120 seconds is the round length with one stamina point.
		Assert.Equal(120, Controller.GetGameTime());
	}

	[Fact]
	public void WildPlayStartsAGame()
	{
		Game game = Fresh.Start();
		Assert.Equal("Game\n", game.Run("WildPlayClicked"));
		Assert.True(GameController.SharedController().HasGameStarted);
	}

	[Fact]
	public void BattleStartsAgainstItsEnemy()
	{
		Game game = Fresh.Start();
		game.Run("BattlesClicked");
		Assert.Equal("Game\n", game.Run("Battle2Clicked"));
		Assert.Equal(Constants.GameType.kGameTypeBattles, Controller.GetGameType());
		Assert.Equal(Constants.EnemyType.kEnemyRhino, Controller.GetBattleType());
	}

	[Fact]
	public void LevelButtonOpensItsAdventure()
	{
		Game game = Fresh.Start();
		game.Run("AdventuresClicked");
		Assert.Contains("TitleLabel: Adventure 1\n  HeadingLabel: Assert your Dominance\n  DescriptionLabel: Kill 2 Gazelle\n", game.Run("LevelButtonClicked LevelButton_1"));
		// The adventure panel is shown, but the round waits for Play.
		Assert.False(GameController.SharedController().HasGameStarted);
	}

	[Fact]
	public void LockedLevelButtonSendsNoClick()
	{
		Game game = Fresh.Start();
		game.Run("AdventuresClicked");
		// Adventure 2 is locked, so its button is disabled and the screen stays on the menu.
		Assert.StartsWith("Menu", game.Run("LevelButtonClicked LevelButton_2"));
	}

	[Fact]
	public void TwoDigitLevelButtonOpensItsAdventure()
	{
		Game game = Fresh.Start();
		Controller.UnlockAdventure(10);
		game.Run("AdventuresClicked");
		// The whole number in the button name is used, so LevelButton_10 opens adventure 10, not
		// 1.
		Assert.Contains("TitleLabel: Adventure 10\n", game.Run("LevelButtonClicked LevelButton_10"));
	}

	[Fact]
	public void UpgradePaysAndDoublesThePrice()
	{
		Game game = Fresh.Start();
		game.Run("ShowRewardedVideo");
		game.Run("UpgradesClicked");
		// The video pays 100, exactly the first stamina price.
		string shown = game.Run("StaminaUpgradeClicked");
		Assert.Contains("CurrencyLabel: 0\n", shown);
		Assert.Contains("StaminaLabel: 2\n  StaminaPriceLabel: 200\n", shown);
		// Two stamina points double the round length from 120 to 240 seconds, and the stamina
		// price doubles to 200.
		Assert.Equal(240, Controller.GetGameTime());
	}

	[Fact]
	public void UpgradeThatCannotBePaidOpensThePopup()
	{
		Game game = Fresh.Start();
		game.Run("UpgradesClicked");
		string shown = game.Run("SpeedUpgradeClicked");
		Assert.Contains("SpeedLabel: 1\n  SpeedPriceLabel: 100\n", shown);
		Assert.Contains("UpgradesPopupLabel", shown);
		// Clicking the popup closes it.
		Assert.DoesNotContain("UpgradesPopupLabel", game.Run("UpgradesPopupClicked"));
	}

	[Fact]
	public void UpgradesStopAtTenPoints()
	{
		Game game = Fresh.Start();
		Controller.UpdateCurrency(1000000);
		game.Run("UpgradesClicked");
		for (int i = 0; i < 9; i++)
		{
			game.Run("StrengthUpgradeClicked");
		}
		string shown = game.Run("StrengthUpgradeClicked");
		// Nine upgrades take strength from 1 to 10 at prices of 100, 200 and so on up to 25600.
		// They total 51100, which leaves 948900. The tenth click is refused at the cap, with no
		// charge and no popup.
		Assert.Contains("CurrencyLabel: 948900\n", shown);
		Assert.Contains("StrengthLabel: 10\n", shown);
		Assert.DoesNotContain("UpgradesPopupLabel", shown);
	}

	[Fact]
	public void KillsMenuShowsTheKillsOfEachAnimal()
	{
		Game game = Fresh.Start();
		game.Run("WildPlayClicked");
		Controller.UpdateKills((int)Constants.EnemyType.kEnemyGazelle, 2);
		Controller.UpdateKills((int)Constants.EnemyType.kEnemyCheetah, 1);
		game.Run("HomeClicked");
		// Kills made during play show after going home, because Menu.Start refreshes the labels.
		string shown = game.Run("KillsClicked");
		Assert.Contains("GazelleKillsLabel: 2\n", shown);
		Assert.Contains("CheetahKillsLabel: 1\n  TotalKillsLabel: 3\n", shown);
	}

	[Fact]
	public void RewardedVideoPaysItsValue()
	{
		Game game = Fresh.Start();
		Assert.Equal("Menu\n  CurrencyLabel: 100\n  RewardVideoLabel: 200\n", game.Run("ShowRewardedVideo"));
	}

	[Fact]
	public void RewardValueStepsUpToAThousand()
	{
		Game game = Fresh.Start();
		// The payout goes 100, then 200, then rises by 200 per video and stays at 1000.
		foreach (int value in new int[] { 200, 400, 600, 800, 1000, 1000 })
		{
			Assert.Contains("RewardVideoLabel: " + value + "\n", game.Run("ShowRewardedVideo"));
		}
	}

	[Fact]
	public void MoreGamesShowsAnInterstitialOnAndroidOnly()
	{
		Assert.Contains("Heyzap: interstitial ad shown", Log(Fresh.Start(RuntimePlatform.Android), "MoreGamesClicked"));
		// On iPhone the same button shows no ad.
		Assert.DoesNotContain("ad shown", Log(Fresh.Start(RuntimePlatform.IPhonePlayer), "MoreGamesClicked"));
	}

	static string Log(Game game, string command)
	{
		// Swaps the console writer to capture what one command logs, then restores it.
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		game.Run(command);
		Console.SetOut(console);
		return log.ToString();
	}
}
