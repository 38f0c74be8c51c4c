/*
 * Plays scripted commands through Game.Run, such as a click or "wait" with a number of seconds,
 * and checks the screen text it returns. The tests cover the round's rules: pausing, restarting,
 * leaving, adventure stars and unlocks, battle targets and the wild-play clock. Each test starts
 * from Fresh.Start, so Controller's counters and unlocks begin as on a new install.
 */
using UnityEngine;
using Xunit;

public class GameTests
{
	[Fact]
	public void PauseStopsTheGameUntilResume()
	{
		Game game = Play("WildPlayClicked");
		Assert.Contains("PausedLabel: Paused\n", game.Run("PauseClicked"));
		// An attack click during the pause leaves the player idle.
		game.Run("AttackClicked");
		Assert.Equal(Constants.PlayerState.kPlayerIdle, GameController.SharedController().player.state);
		// While paused, 200 seconds pass without ending the 120 second game; after resuming, 120
		// more seconds end it.
		Assert.DoesNotContain("GameOverLabel", game.Run("wait 200"));
		Assert.Equal("Game\n", game.Run("ResumeClicked"));
		Assert.Contains("GameOverLabel", game.Run("wait 120"));
	}

	[Fact]
	public void AttackAlternatesItsType()
	{
		Game game = Play("WildPlayClicked");
		Player player = GameController.SharedController().player;
		game.Run("AttackClicked");
		Assert.Equal(Constants.PlayerState.kPlayerAttacking, player.state);
		Assert.Equal(0, player.attackType);
		game.Run("AttackClicked");
		Assert.Equal(1, player.attackType);
	}

	[Fact]
	public void HomeFromThePauseGoesToTheMenuAtFullSpeed()
	{
		Game game = Play("WildPlayClicked");
		game.Run("PauseClicked");
		Assert.StartsWith("Menu", game.Run("HomeClicked"));
		// LoadLevel restores the time scale that pausing set to 0.
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void RestartStartsANewGame()
	{
		Game game = Play("WildPlayClicked");
		game.Run("wait 120");
		Assert.Equal("Game\n", game.Run("RestartClicked"));
		Assert.True(GameController.SharedController().HasGameStarted);
	}

	[Fact]
	public void UpgradesOpensTheUpgradesMenuWithItsPopup()
	{
		Game game = Play("WildPlayClicked");
		string shown = game.Run("UpgradesClicked");
		Assert.Contains("StrengthLabel: 1\n", shown);
		Assert.Contains("UpgradesPopupLabel", shown);
		// Menu.Start cleared the flag after opening the upgrades menu with its popup.
		Assert.False(Controller.shouldSwitchToUpgrades);
	}

	[Fact]
	public void CameraSwitchesOnlyOnceItsMoveIsDone()
	{
		Game game = Play("WildPlayClicked");
		SmoothFollow follow = Camera.main.GetComponent<SmoothFollow>();
		game.Run("CameraClicked");
		// The camera's follow settings stay unchanged until its move finishes about a second
		// later.
		Assert.Equal(0, follow.distance);
		game.Run("wait 1");
		Assert.True(follow.enabled);
		game.Run("CameraClicked");
		Assert.Equal((2f, 12f), (follow.distance, follow.height));
		game.Run("CameraClicked");
		Assert.Equal((6f, 3f), (follow.distance, follow.height));
	}

	[Fact]
	public void AdventureWonPaysItsBonusAndGoesOnToTheNext()
	{
		Game game = Adventure(1);
		// Winning about one second in leaves roughly 119 of 120 seconds, above 80, so 3 stars; the
		// adventure's bonus brings a zero balance to 200.
		Assert.Contains("Star_3: Star\n", Win(game, 0));
		Assert.Equal(200, Controller.GetCurrency());
		Assert.True(Controller.IsAdventureUnlocked(2));
		Assert.Contains("TitleLabel: Adventure 2\n", game.Run("AdventuresPlayClicked PlayButton"));
	}

	[Fact]
	public void AdventureLostOnTheClock()
	{
		Game game = Adventure(1);
		// One Gazelle is short of the two this adventure needs, so the clock runs out and it fails
		// with no stars.
		Controller.UpdateKills((int)Constants.EnemyType.kEnemyGazelle, 1);
		Assert.Contains("Star_1: Star_Background\n", game.Run("wait 120"));
		Assert.False(game.Find<UIButton>("PlayButton").gameObject.activeSelf);
		Assert.False(Controller.IsAdventureUnlocked(2));
	}

	[Fact]
	public void LastAdventureWonUnlocksNothingAndGoesHome()
	{
		// Adventure 12 is the last, so winning unlocks no 13th adventure and Play goes home.
		Game game = Adventure(12);
		Controller.UpdateKills((int)Constants.EnemyType.kEnemyLion, 2);
		game.Run("wait 1");
		Assert.False(Controller.IsAdventureUnlocked(13));
		Assert.StartsWith("Menu", game.Run("AdventuresPlayClicked PlayButton"));
	}

	[Fact]
	public void StarsFollowTheClockLeftAndTheBestIsKept()
	{
		Game game = Adventure(1);
		// 40 seconds elapsed leave 80, which is not more than 80, so 2 stars. 80 seconds elapsed
		// leave 40, so 1 star, and the stored 2 is kept.
		Assert.Contains("Star_2: Star\n  Star_3: Star_Background\n", Win(game, 39));
		game.Run("RestartClicked");
		game.Run("AdventuresPlayClicked");
		Assert.Contains("Star_1: Star\n  Star_2: Star_Background\n", Win(game, 79));
		Assert.Equal(2, Controller.GetLevelStars(1));
	}

	[Fact]
	public void BattleWonByKillsMadeInThatBattle()
	{
		Game game = Play("Battle1Clicked");
		// Battle 1 needs three Warthog kills in the round. After the restart, the new baseline
		// includes these three, so they no longer win.
		Controller.UpdateKills((int)Constants.EnemyType.kEnemyWarthog, 2);
		Assert.DoesNotContain("GameOverLabel", game.Run("wait 1"));
		Controller.UpdateKills((int)Constants.EnemyType.kEnemyWarthog, 1);
		Assert.Contains("GameOverLabel", game.Run("wait 1"));
		game.Run("RestartClicked");
		Assert.DoesNotContain("GameOverLabel", game.Run("wait 1"));
	}

	[Fact]
	public void WildPlayEndsOnTheClockAndStaysEnded()
	{
		Game game = Play("WildPlayClicked");
		Controller.UpdateKills((int)Constants.EnemyType.kEnemyGazelle, 5);
		// Kills never end wild play; only the 120 second clock does, and the pause and resume
		// clicks after that leave it ended.
		Assert.DoesNotContain("GameOverLabel", game.Run("wait 119"));
		Assert.Contains("GameOverLabel", game.Run("wait 1"));
		Assert.DoesNotContain("PausedLabel", game.Run("PauseClicked"));
		game.Run("ResumeClicked");
		Assert.False(GameController.SharedController().HasGameStarted);
	}

	[Fact]
	public void RainFallsOnEveryFifthGame()
	{
		Game game = Play("WildPlayClicked");
		for (int i = 0; i < 5; i++)
		{
			Assert.False(IsRaining(game));
			game.Run("RestartClicked");
		}
		Assert.True(IsRaining(game));
	}

	static Game Play(string command)
	{
		Game game = Fresh.Start();
		game.Run(command);
		return game;
	}

	static Game Adventure(int level)
	{
		Game game = Fresh.Start();
		Controller.UnlockAdventure(level);
		game.Run("AdventuresClicked");
		// The level is unlocked first so that its button is enabled and the click goes through.
		game.Run("LevelButtonClicked LevelButton_" + level);
		game.Run("AdventuresPlayClicked PlayButton");
		return game;
	}

	static string Win(Game game, int seconds)
	{
		game.Run("wait " + seconds);
		// Two Gazelle kills meet adventure 1's target, and the extra second gives Update a frame
		// to see it.
		Controller.UpdateKills((int)Constants.EnemyType.kEnemyGazelle, 2);
		return game.Run("wait 1");
	}

	static bool IsRaining(Game game)
	{
		return game.Find<Transform>("Rain_1").gameObject.activeSelf || game.Find<Transform>("Rain_2").gameObject.activeSelf;
	}
}
