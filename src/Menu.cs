/*
 * Drives the menu scene. It starts Controller, fills the labels from it and switches between the
 * main menu and one submenu at a time. The play methods write the chosen mode, battle enemy or
 * adventure number into Controller before loading the game scene, where GameController reads them
 * back. Upgrades and rewarded videos change the balance through Controller and then refresh every
 * label.
 */
using UnityEngine;

public class Menu : MonoBehaviour
{
	void Start()
	{
		// Must run before the labels read any value from Controller.
		Controller.Init();
		UpdateLabels();
		if (Controller.shouldSwitchToUpgrades)
		{
			Controller.shouldSwitchToUpgrades = false;
			ShowUpgradesMenu(true);
		}
	}

	public void StartWildPlay()
	{
		Controller.SetGameType(Constants.GameType.kGameTypeNormal);
		Application.LoadLevel("Game");
	}

	public void StartBattle(Constants.EnemyType type)
	{
		// Stored before loading, because GameController.Start reads the battle type to build its
		// single kill target.
		Controller.SetBattleType(type);
		Controller.SetGameType(Constants.GameType.kGameTypeBattles);
		Application.LoadLevel("Game");
	}

	public void LoadAdventure(int level)
	{
		Controller.adventureNumber = level;
		Controller.SetGameType(Constants.GameType.kGameTypeAdventures);
		Application.LoadLevel("Game");
	}

	public void ShowAdventuresMenu()
	{
		ShowMenu(adventuresMenu, true);
		for (int i = 0; i < levelButtons.Length; i++)
		{
			// Buttons count from 0 and adventures from 1, so button 0 opens adventure 1.
			levelButtons[i].isEnabled = Controller.IsAdventureUnlocked(i + 1);
		}
	}

	public void HideAdventuresMenu()
	{
		ShowMenu(adventuresMenu, false);
	}

	public void ShowUpgradesMenu(bool showPopup)
	{
		ShowMenu(upgradesMenu, true);
		upgradesPopup.SetActive(showPopup);
	}

	public void HideUpgradesMenu()
	{
		ShowMenu(upgradesMenu, false);
	}

	public void HideUpgradesPopup()
	{
		upgradesPopup.SetActive(false);
	}

	public void ShowKillsMenu()
	{
		ShowMenu(killsMenu, true);
	}

	public void HideKillsMenu()
	{
		ShowMenu(killsMenu, false);
	}

	public void ShowBattlesMenu()
	{
		ShowMenu(battlesMenu, true);
	}

	public void HideBattlesMenu()
	{
		ShowMenu(battlesMenu, false);
	}

	public void UpgradeStrength()
	{
		Upgrade(Controller.GetStrengthPoints(), Controller.GetStrengthUpgradePrice(), Controller.UpdateStrength);
	}

	public void UpgradeSpeed()
	{
		Upgrade(Controller.GetSpeedPoints(), Controller.GetSpeedUpgradePrice(), Controller.UpdateSpeed);
	}

	public void UpgradeStamina()
	{
		Upgrade(Controller.GetStaminaPoints(), Controller.GetStaminaUpgradePrice(), Controller.UpdateStamina);
	}

	public void ShowRewardedVideo()
	{
		// Registered before showing, so a completion reported during ShowRewardedVideo itself
		// still reaches RewardVideoCompleted.
		AdManager.RegisterRewardVideoCompletion(RewardVideoCompleted);
		AdManager.ShowRewardedVideo();
	}

	void RewardVideoCompleted()
	{
		// Pays the value before advancing it, so the player gets the amount the label showed: from
		// a new install 100 is paid, and the label then reads 200.
		Controller.UpdateCurrency(Controller.GetRewardVideoValue());
		Controller.UpdateRewardVideoValue();
		UpdateLabels();
	}

	void Upgrade(int points, int price, System.Action update)
	{
		// The cap is checked before the price, so at 10 points a click neither charges nor opens
		// the popup.
		if (points >= 10)
		{
			return;
		}
		if (Controller.GetCurrency() < price)
		{
			// When the money is short, nothing is charged and the popup opens instead.
			upgradesPopup.SetActive(true);
			return;
		}
		Controller.UpdateCurrency(-price);
		update();
		UpdateLabels();
	}

	void ShowMenu(GameObject menu, bool show)
	{
		// Hides the main menu while a submenu shows and brings it back when that submenu hides.
		mainMenu.SetActive(!show);
		menu.SetActive(show);
	}

	void UpdateLabels()
	{
		currencyLabel.text = Controller.GetCurrency().ToString();
		rewardVideoLabel.text = Controller.GetRewardVideoValue().ToString();
		strengthLabel.text = Controller.GetStrengthPoints().ToString();
		speedLabel.text = Controller.GetSpeedPoints().ToString();
		staminaLabel.text = Controller.GetStaminaPoints().ToString();
		strengthPriceLabel.text = Controller.GetStrengthUpgradePrice().ToString();
		speedPriceLabel.text = Controller.GetSpeedUpgradePrice().ToString();
		staminaPriceLabel.text = Controller.GetStaminaUpgradePrice().ToString();
		for (int i = 0; i < killsLabels.Length; i++)
		{
			// Enemy types are read starting from 1, so label 0 shows type 1.
			killsLabels[i].text = Controller.GetKills(i + 1).ToString();
		}
		totalKillsLabel.text = Controller.GetTotalKills().ToString();
	}

	public GameObject mainMenu;
	public GameObject adventuresMenu;
	public GameObject upgradesMenu;
	public GameObject killsMenu;
	public GameObject battlesMenu;
	public GameObject upgradesPopup;
	public UIButton[] levelButtons;
	public UILabel currencyLabel;
	public UILabel strengthLabel;
	public UILabel speedLabel;
	public UILabel staminaLabel;
	public UILabel strengthPriceLabel;
	public UILabel speedPriceLabel;
	public UILabel staminaPriceLabel;
	public UILabel rewardVideoLabel;
	public UILabel[] killsLabels;
	public UILabel totalKillsLabel;
}
