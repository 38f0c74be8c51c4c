/*
 * Forwards main-menu button presses to the assigned Menu component, which must be set on this
 * object for the handlers to work.
 */
using UnityEngine;

public class MenuClickHandler : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
	}
	
	public void WildPlayClicked()
	{
		menu.StartWildPlay();
	}
	
	public void AdventuresClicked()
	{
		menu.ShowAdventuresMenu();
	}
	
	public void UpgradesClicked()
	{
		menu.ShowUpgradesMenu(false);
	}
	
	public void KillsClicked()
	{
		menu.ShowKillsMenu();	
	}
	
	public void BattlesClicked()
	{
		menu.ShowBattlesMenu();
	}
	
	public void BattlesBackClicked()
	{
		menu.HideBattlesMenu();
	}

	public void KillsBackClicked()
	{
		menu.HideKillsMenu();	
	}

	public void AdventuresBackClicked()
	{
		menu.HideAdventuresMenu();
	}

	public void UpgradesBackClicked()
	{
		menu.HideUpgradesMenu();
	}

	public void StrengthUpgradeClicked()
	{
		menu.UpgradeStrength();
	}

	public void SpeedUpgradeClicked()
	{
		menu.UpgradeSpeed();
	}

	public void StaminaUpgradeClicked()
	{
		menu.UpgradeStamina();
	}
	
	/// <summary>
	/// Reads the level number from the end of the pressed button's name: a 14-character name gives
	/// its last two characters and any other length gives its last one. For example, a 14-character
	/// name ending in "12" loads adventure 12. A non-numeric ending leaves val at 0, and 0 is
	/// passed on to LoadAdventure.
	/// </summary>
	public void LevelButtonClicked()
	{
		string name = UIButton.current.name;
		int val = 0;
		string valStr = string.Empty;
		if(name.Length == 14)
		{
			valStr = name.Substring(name.Length-2,2);
		}
		else
		{
			valStr = name.Substring(name.Length-1,1);
		}
		int.TryParse(valStr, out val);
		menu.LoadAdventure(val);
	}
	
	/// <summary>
	/// Each battle button starts a battle against one fixed enemy type.
	/// </summary>
	public void Battle1Clicked()
	{
		menu.StartBattle(Constants.EnemyType.kEnemyWarthog);
	}
	
	public void Battle2Clicked()
	{
		menu.StartBattle(Constants.EnemyType.kEnemyRhino);
	}
	
	public void Battle3Clicked()
	{
		menu.StartBattle(Constants.EnemyType.kEnemyElephant);
	}
	
	public void Battle4Clicked()
	{
		menu.StartBattle(Constants.EnemyType.kEnemyEagle);
	}
	
	public void Battle5Clicked()
	{
		menu.StartBattle(Constants.EnemyType.kEnemyCheetah);
	}
	
	public void Battle6Clicked()
	{
		menu.StartBattle(Constants.EnemyType.kEnemyLion);
	}
	
	public void UpgradesPopupClicked()
	{
		menu.HideUpgradesPopup();
	}
	
	public void ShowRewardedVideo()
	{
		menu.ShowRewardedVideo();
	}
	
	/// <summary>
	/// Shows an interstitial, subject to AdManager's platform and pro-version checks.
	/// </summary>
	public void MoreGamesClicked()
	{
		AdManager.ShowInterstitial();
	}
		
	public Menu menu;
}
