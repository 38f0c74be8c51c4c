/*
 * Runs one round of play in the game scene. Start reads the mode from Controller and either starts
 * at once or, for adventures, waits behind a start panel until AdventuresPlayClicked calls
 * StartGame. Update counts the clock down and ends the round through EndGame when every kill
 * target is met or time runs out. Kills are counted against a baseline taken in StartGame, and the
 * buttons on the pause, game-over and adventure panels leave the scene through LoadLevel.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{
	static GameController sharedController;

	public static GameController SharedController()
	{
		return sharedController;
	}

	void Awake()
	{
		// Set in Awake so that other scripts can reach this instance through SharedController
		// before any Start runs.
		sharedController = this;
	}

	void Start()
	{
		gameTime = Controller.GetGameTime();
		timeLeft = gameTime;
		if (Controller.GetGameType() == Constants.GameType.kGameTypeAdventures)
		{
			adventuresData = Controller.GetAdventuresData();
			targetTypes = adventuresData.TargetType();
			targetKills = adventuresData.KillCount();
			InitAdventuresPanel(Constants.AdventuresPanelType.kAdventuresPanelStart, 0);
			// Returns before StartGame, so the clock stays stopped and HasGameStarted stays false
			// until the player presses play on the panel.
			return;
		}
		if (Controller.GetGameType() == Constants.GameType.kGameTypeBattles)
		{
			targetTypes = new Constants.EnemyType[] { Controller.GetBattleType() };
			targetKills = new int[] { Controller.battleEnemyCount };
		}
		StartGame();
	}

	void StartGame()
	{
		state = Constants.GameState.kGameStateStarted;
		startingKills = new int[targetTypes.Length];
		for (int i = 0; i < targetTypes.Length; i++)
		{
			// Baseline of the kills made so far, so only kills made in this round count toward the
			// targets; a restart takes a new baseline.
			startingKills[i] = Controller.GetKills((int)targetTypes[i]);
		}
	}

	void Update()
	{
		if (state != Constants.GameState.kGameStateStarted)
		{
			return;
		}
		timeLeft -= Time.deltaTime;
		// The length check matters because AreTargetsMet returns true for an empty list, which
		// would end wild play at once as a win. Targets are checked before the clock, so meeting
		// them on the frame that time runs out still wins.
		if (targetTypes.Length > 0 && AreTargetsMet())
		{
			EndGame(true);
		}
		else if (timeLeft <= 0)
		{
			EndGame(false);
		}
	}

	bool AreTargetsMet()
	{
		for (int i = 0; i < targetTypes.Length; i++)
		{
			if (Controller.GetKills((int)targetTypes[i]) - startingKills[i] < targetKills[i])
			{
				return false;
			}
		}
		return true;
	}

	void EndGame(bool won)
	{
		state = Constants.GameState.kGameStateEnded;
		if (Controller.GetGameType() != Constants.GameType.kGameTypeAdventures)
		{
			gameOverPanel.SetActive(true);
		}
		else if (!won)
		{
			InitAdventuresPanel(Constants.AdventuresPanelType.kAdventuresPanelFailed, 0);
		}
		else
		{
			isAdventureCompleted = true;
			int level = Controller.adventureNumber;
			int stars = 1;
			// With a 120 second game, more than 80 seconds left gives 3 stars and more than 40
			// gives 2; exactly 80 left gives 2.
			if (timeLeft > gameTime * 2f / 3)
			{
				stars = 3;
			}
			else if (timeLeft > gameTime / 3f)
			{
				stars = 2;
			}
			// Keeps the best result, so a 1-star win after a 2-star win leaves 2 stored.
			if (stars > Controller.GetLevelStars(level))
			{
				Controller.SetAdventureStars(level, stars);
			}
			if (level < Controller.maxAdventures)
			{
				Controller.UnlockAdventure(level + 1);
			}
			Controller.UpdateCurrency(adventuresData.BonusValue());
			InitAdventuresPanel(Constants.AdventuresPanelType.kAdventuresPanelCompleted, stars);
		}
	}

	void InitAdventuresPanel(Constants.AdventuresPanelType type, int stars)
	{
		adventuresPanel.Init(type, "Adventure " + Controller.adventureNumber, adventuresData.Heading(), adventuresData.Description(), stars);
	}

	public bool HasGameStarted
	{
		get { return state == Constants.GameState.kGameStateStarted || state == Constants.GameState.kGameStatePaused; }
	}

	public bool CanInteract
	{
		get { return state != Constants.GameState.kGameStatePaused; }
	}

	public void PauseGame(bool pause)
	{
		state = pause ? Constants.GameState.kGameStatePaused : Constants.GameState.kGameStateStarted;
		pausePanel.SetActive(pause);
		// A time scale of 0 makes Time.deltaTime zero, which freezes the clock and anything else
		// driven by it.
		Time.timeScale = pause ? 0 : 1;
	}

	public void HomePressed()
	{
		LoadLevel("Menu");
	}

	public void RestartPressed()
	{
		LoadLevel("Game");
	}

	public void UpgradesPressed()
	{
		// Menu.Start reads and clears this flag, so the upgrades menu opens once after the menu
		// scene loads.
		Controller.shouldSwitchToUpgrades = true;
		HomePressed();
	}

	public void AdventuresPlayClicked()
	{
		// After a win, Play moves on to the next adventure, or goes home after the last one. After
		// a loss none of the branches applies, and the click does nothing.
		if (state == Constants.GameState.kGameStateNotStarted)
		{
			adventuresPanel.gameObject.SetActive(false);
			StartGame();
		}
		else if (isAdventureCompleted && Controller.adventureNumber < Controller.maxAdventures)
		{
			Controller.adventureNumber++;
			LoadLevel("Game");
		}
		else if (isAdventureCompleted)
		{
			HomePressed();
		}
	}

	void LoadLevel(string level)
	{
		// Time.timeScale is global and outlives the scene, so leaving from the pause menu would
		// otherwise load the next scene frozen.
		Time.timeScale = 1;
		Application.LoadLevel(level);
	}

	public Player player;
	public AdventuresPanel adventuresPanel;
	public GameObject pausePanel;
	public GameObject gameOverPanel;

	Constants.GameState state;
	Constants.AdventuresData adventuresData;
	/// <summary>
	/// Empty by default, so wild play has no targets and ends only on the clock; targetTypes,
	/// targetKills and startingKills are read by the same index.
	/// </summary>
	Constants.EnemyType[] targetTypes = new Constants.EnemyType[0];
	int[] targetKills = new int[0];
	int[] startingKills;
	float gameTime;
	float timeLeft;
	bool isAdventureCompleted;
}
