/*
 * Keeps the game's persistent progress in KTPlayerPrefs under fixed key strings: stats, upgrade
 * prices, currency, kills, adventure stars and cycling counters. It also holds session-only static
 * state such as the game type and battle type. Init must run once at startup; it sets the platform
 * flags, starts AdManager, and on the first run seeds the reward value, starting stats and upgrade
 * prices. Upgrades raise a stat by its fixed step and double the matching price, and GetPoints
 * turns a raw stat into a 1–10 level. GetAdventuresData builds the goal record for the current
 * adventureNumber.
 */
using UnityEngine;

public static class Controller
{
	public static bool isProVersion;
	public static int adventureNumber;
	public static bool shouldSwitchToUpgrades;
	/// <summary>
	/// Storage key names; changing any of them loses the values already saved under the old name.
	/// </summary>
	static string strengthKey = "Sqwedas";
	static string speedKey = "Spdddasdsadas";
	static string staminaKey = "St;sadlwpadoasp";
	static string firstRunKey = "Frjasdksajdaskjkj";
	static string killsKey = "Kkalsdklasdkasl";
	static string currencyKey = "Mlksdlasksalklk";
	static string totalCurrencyKey = "Tkasldasjdasj";
	static string strengthUpgradePriceKey = "Spdasl;dsalksadkl";
	static string speedUpgradePriceKey = "St;dsalksadkl";
	static string staminaUpgradePriceKey = "Sm;dsalksadkl";
	static string rainKey = "Rkawldsak";
	static string playerAttackKey = "PAalsdkasldjsa";
	static string dayTimeKey = "dKTlwadjkasjaskjd";
	static string levelKey = "Llaskdladaslj";
	static string combinationKey = "CKsakdlaslx;;;;";
	static string gamePlayCountKey = "GPKaldlwl;llk";
	static string rewardVideoKey = "RVKlasdpqwell;;l;l";
	/// <summary>
	/// Lets the interstitial listener show one ad as soon as the first fetch completes; the
	/// listener clears it after that show.
	/// </summary>
	public static bool canPlayStartingAd = true;
	
	static bool isInitialized;
	static Constants.GameType gameType;
	static Constants.EnemyType battleType;
	
	public static int battleEnemyCount = 3;
	
	public static int maxAdventures = 12;
	
	/// <summary>
	/// Per-upgrade stat steps; GetPoints also divides by them, so changing a step or a starting
	/// value changes the displayed level of stats already saved.
	/// </summary>
	static int strengthIncreaseValue = 6;
	static int speedIncreaseValue = 2;
	static int staminaIncreaseValue = 120;
	private static int strengthStartingValue = 20;
	private static int speedStartingValue = 30;
	private static int staminaStartingValue = 120;
	/// <summary>
	/// Price given on the first doubling of a zero price, which happens during first-run setup.
	/// </summary>
	private static int upgradesStartingPrice = 100;

	public static int GetGamePlayCount()
	{
		return GetValue(gamePlayCountKey);
	}
	
	public static void UpdateGamePlayCount()
	{
		SetValue(gamePlayCountKey, GetGamePlayCount() + 1);
	}
	
	/// <summary>
	/// Toggles the stored value between 0 and 1: 0 becomes 1, and 1 becomes 2, which wraps to 0.
	/// </summary>
	public static void UpdateCombinationValue()
	{
		int value = GetCombinationValue();
		value++;
		if (value > 1)
		{
			value = 0;
		}
		SetValue(combinationKey, value);
	}
	
	public static int GetCombinationValue()
	{
		return GetValue(combinationKey);
	}
	
	public static void SetGameType(Constants.GameType type)
	{
		gameType = type;
	}
	
	public static Constants.GameType GetGameType()
	{
		return gameType;
	}
	
	public static void SetBattleType(Constants.EnemyType type)
	{
		battleType = type;
	}
	
	public static Constants.EnemyType GetBattleType()
	{
		return battleType;
	}
	
	public static int GetDayTimeValue()
	{
		return GetValue(dayTimeKey);
	}
	
	/// <summary>
	/// Cycles 0, 1, 2, 3 and then back to 0 on each call.
	/// </summary>
	public static void SetDayTimeValue()
	{
		int val = GetDayTimeValue();
		val ++;
		if(val > 3)
		{
			val = 0;
		}
		SetValue(dayTimeKey, val);
	}
	
	public static int GetPlayerAttackType()
	{
		return GetValue(playerAttackKey);
	}
	
	/// <summary>
	/// Flips between 0 and 1, and any stored value other than 0 becomes 0.
	/// </summary>
	public static void SetPlayerAttackType()
	{
		int val = 0;
		int currentVal = GetValue(playerAttackKey);
		if (currentVal == 0)
		{
			val = 1;
		}
		SetValue(playerAttackKey, val);
	}
	
	public static int GetRainCount()
	{
		return GetValue(rainKey);
	}
	
	public static void SetRainCount()
	{
		SetValue(rainKey, GetValue(rainKey) + 1);
	}
	
	public static int GetRewardVideoValue()
	{
		return GetValue(rewardVideoKey);
	}
	
	/// <summary>
	/// Steps the reward amount through 0, 100, 200, 400, 600, 800 and 1000, then leaves it at 1000;
	/// the first step runs during first-run setup.
	/// </summary>
	public static void UpdateRewardVideoValue()
	{
		int val = GetRewardVideoValue();
		if (val == 0)
		{
			val = 100;
		}
		else if (val == 100)
		{
			val = 200;
		}
		else if (val < 1000)
		{
			val += 200;
		}
		SetValue(rewardVideoKey, val);
	}
	
	public static int GetStrengthUpgradePrice()
	{
		return GetValue(strengthUpgradePriceKey);
	}
	
	public static int GetSpeedUpgradePrice()
	{
		return GetValue(speedUpgradePriceKey);
	}
	
	public static int GetStaminaUpgradePrice()
	{
		return GetValue(staminaUpgradePriceKey);
	}
	
	public static int GetStrengthPoints()
	{
		return GetPoints(GetStrength(), strengthIncreaseValue, strengthStartingValue);
	}
	
	public static int GetSpeedPoints()
	{
		return GetPoints(GetSpeed(), speedIncreaseValue, speedStartingValue);
	}
	
	public static int GetStaminaPoints()
	{
		return GetPoints(GetStamina(), staminaIncreaseValue, staminaStartingValue);
	}
	
	/// <summary>
	/// Adds the step to the stored stat and doubles its price; for example, strength 20 with price
	/// 100 becomes 26 with price 200.
	/// </summary>
	public static void UpdateStrength()
	{
		SetStrength(strengthIncreaseValue + GetStrength());
		UpdateStrengthUpgradePrice();
	}
	
	public static void UpdateSpeed()
	{
		SetSpeed(speedIncreaseValue + GetSpeed());
		UpdateSpeedUpgradePrice();
	}
	
	public static void UpdateStamina()
	{
		SetStamina(staminaIncreaseValue + GetStamina());
		UpdateStaminaUpgradePrice();
	}
	
	public static void UpdateKills(int type, int units)
	{
		// The key joins the base key, its hash, the type and the type's hash, which gives a
		// separate counter per type; GetKills must build the same key.
		string key = killsKey + killsKey.GetHashCode() + type + type.GetHashCode();
		SetValue(key, units + GetValue(key));
	}
	
	/// <summary>
	/// Overwrites any stored value for the level, including the -1 unlock marker.
	/// </summary>
	public static void SetAdventureStars(int level, int stars)
	{
		string key = levelKey + levelKey.GetHashCode() + level + level.GetHashCode();
		SetValue(key, stars);	
	}
	
	/// <summary>
	/// Writes -1 as an "unlocked, no stars" marker; a level that already holds a value is left
	/// alone so its stars are not wiped.
	/// </summary>
	public static void UnlockAdventure(int level)
	{
		if (!IsAdventureUnlocked(level))
		{
			string key = levelKey + levelKey.GetHashCode() + level + level.GetHashCode();
			SetValue(key, -1);
		}
	}
	
	public static bool IsAdventureUnlocked(int level)
	{
		string key = levelKey + levelKey.GetHashCode() + level + level.GetHashCode();
		int val = GetValue(key);
		
		// 0 (never written) means locked, except level 1, which is always open; -1 or any star
		// count means unlocked.
		if (val != 0 || level == 1)
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Returns -1 for a level that is unlocked but not completed, so callers that count stars see
	/// -1 there.
	/// </summary>
	public static int GetLevelStars(int level)
	{
		string key = levelKey + levelKey.GetHashCode() + level + level.GetHashCode();
		return GetValue(key);	
	}
	
	/// <summary>
	/// Negative units spend from the current balance without touching the lifetime total, which
	/// only grows.
	/// </summary>
	public static void UpdateCurrency(int units)
	{
		SetValue(currencyKey, units + GetCurrency());
		if (units > 0)
		{
			SetValue(totalCurrencyKey, units + GetTotalCurrency());
		}
	}
	
	public static int GetTotalKills()
	{
		int total = 0;
		// Starting at 1 skips type 0, kEnemyNone.
		for (int i = 1; i< 10; i ++)
		{
			total += GetKills(i);
		}
		return total;
	}
	
	public static int GetCurrency()
	{
		return GetValue(currencyKey);
	}
	
	public static int GetTotalCurrency()
	{
		return GetValue(totalCurrencyKey);
	}

	public static int GetKills(int type)
	{
		string key = killsKey + killsKey.GetHashCode() + type + type.GetHashCode();
		return GetValue(key);
	}

	/// <summary>
	/// Writes the marker on the first call, so it returns true once and false afterwards; calling
	/// it only to check would consume the first run.
	/// </summary>
	static bool IsFirstRun()
	{
		string val = KTPlayerPrefs.GetString(firstRunKey);
		if (val == null || val.Equals(string.Empty))
		{
			KTPlayerPrefs.SetString(firstRunKey, "asdlsdkasdsa");
			return true;
		}
		return false;
	}

	static void UpdateStrengthUpgradePrice()
	{
		DoubleAmount(strengthUpgradePriceKey, GetStrengthUpgradePrice());
	}

	static void UpdateSpeedUpgradePrice()
	{
		DoubleAmount(speedUpgradePriceKey, GetSpeedUpgradePrice());
	}

	static void UpdateStaminaUpgradePrice()
	{
		DoubleAmount(staminaUpgradePriceKey, GetStaminaUpgradePrice());
	}

	/// <summary>
	/// Level = (current − start) / step + 1 with integer division, capped at 10; for example,
	/// strength 32 gives (32−20)/6+1 = 3.
	/// </summary>
	static int GetPoints(int currentValue, int increaseValue, int startingValue)
	{
		int val = (currentValue - startingValue)/increaseValue + 1;
		if (val > 10)
		{
			val = 10;
		}
		return val;
	}

	/// <summary>
	/// A zero price, which has never been set, becomes the starting price of 100; otherwise the
	/// price doubles, e.g. 100 → 200 → 400.
	/// </summary>
	static void DoubleAmount(string key, int val)
	{
		if (val == 0)
		{
			SetValue(key, upgradesStartingPrice);
		}
		else
		{
			SetValue(key, val * 2);
		}
	}

	static void SetStrength(int units)
	{
		SetValue(strengthKey, units);	
	}

	static void SetSpeed(int units)
	{
		SetValue(speedKey, units);	
	}

	static void SetStamina(int units)
	{
		SetValue(staminaKey, units);	
	}

	static void SetValue(string key, int val)
	{
		KTPlayerPrefs.SetInt(key, val);
	}

	static int GetValue(string key)
	{
		return KTPlayerPrefs.GetInt(key);
	}
				 
	/// <summary>
	/// Guarded by isInitialized, so repeat calls do nothing. The flags are set before
	/// AdManager.Init because its first interstitial fetch reads isProVersion; on platforms other
	/// than Android and iPhone both flags keep their defaults (false and true).
	/// </summary>
	public static void Init()
	{
		if (! isInitialized)
		{
			isInitialized = true;
			
			if (Application.platform == RuntimePlatform.Android)
			{
				isProVersion = false;
				canPlayStartingAd = true;
			}
			else
			{
				if (Application.platform == RuntimePlatform.IPhonePlayer)
				{
					isProVersion = true;	
					canPlayStartingAd = false;
				}
			}
			
			AdManager.Init();
			
			// Seeding sets each stat to its starting value, and each price goes from 0 to 100
			// through DoubleAmount.
			if (IsFirstRun())
			{
				UpdateRewardVideoValue();
				SetStrength(strengthStartingValue);
				SetSpeed(speedStartingValue);
				SetStamina(staminaStartingValue);
				
				UpdateSpeedUpgradePrice();
				UpdateStrengthUpgradePrice();
				UpdateStaminaUpgradePrice();
			}	
		}
	}

	/// <summary>
	/// Game time is the stored stamina value.
	/// </summary>
	public static int GetGameTime()
	{
		return GetStamina();
	}

	public static int GetStrength()
	{
		return GetValue(strengthKey);
	}

	public static int GetSpeed()
	{
		return GetValue(speedKey);
	}

	public static int GetStamina()
	{
		return GetValue(staminaKey);
	}

	/// <summary>
	/// Returns the goal for adventureNumber 1 to 12; any other number gives empty text, a single
	/// zero kill count for kEnemyNone and no bonus. Most adventures have one target, but adventure
	/// 3 needs two kills of each of two types.
	/// </summary>
	public static Constants.AdventuresData GetAdventuresData()
	{
		string heading = string.Empty;
		string description = string.Empty;
		int[] killCounts = new int[1];
		int bonusValue = 0;
		int extraCount = 0;
		Constants.EnemyType[] targetType = new Constants.EnemyType[1];
		Constants.ExtraType extraType = Constants.ExtraType.kExtraNone;
		
		switch (adventureNumber)
		{
		case 1:
			heading = "Assert your Dominance";
			description = "Kill 2 Gazelle";
			killCounts [0] = 2;
			bonusValue = 200;
			targetType[0] = Constants.EnemyType.kEnemyGazelle;
			break;
		case 2:
			heading = "Zebra Slam";
			description = "Kill 2 Zebras";
			killCounts [0] =2;
			bonusValue = 400;
			targetType[0] = Constants.EnemyType.kEnemyZebra;
			break;
		case 3:
			heading = "Zebra and Antelope";
			description = "Kill 2 Zebras and 2 Gazelles";
			killCounts = new int[2];
			killCounts [0] = 2;
			killCounts [1] = 2;
			bonusValue = 400;
			targetType = new Constants.EnemyType[2];
			targetType[0] = Constants.EnemyType.kEnemyZebra;
			targetType[1] = Constants.EnemyType.kEnemyGazelle;
			break;
		case 4:
			heading = "Find your Mate";
			description = "Find a Rhino";
			killCounts [0] =1;
			bonusValue = 400;
			targetType[0] = Constants.EnemyType.kEnemyRhino;
			extraType = Constants.ExtraType.kExtraMate;
			break;
		case 5:
			heading = "Baby Warthog";
			description = "Kill a Baby Warthog";
			killCounts [0] = 1;
			bonusValue = 600;
			targetType[0] = Constants.EnemyType.kEnemyWarthog;
			extraType = Constants.ExtraType.kExtraBabyWarthog;
			break;
		case 6:
			heading = "Baby Elephant";
			description = "Kill a baby Elephant";
			killCounts [0] =1;
			bonusValue = 800;
			targetType[0] = Constants.EnemyType.kEnemyElephant;
			extraType = Constants.ExtraType.kExtraBabyElephant;
			break;
		case 7:
			heading = "Eagle";
			description = "Take down an Eagle";
			killCounts [0] =1;
			bonusValue = 400;
			targetType[0] = Constants.EnemyType.kEnemyEagle;
			break;
		case 8:
			heading = "Double Eagle";
			description = "Kill 2 Eagles";
			killCounts [0] = 2;
			bonusValue = 800;
			targetType[0] = Constants.EnemyType.kEnemyEagle;
			break;
		case 9:
			heading = "Rhino Takedown";
			description = "Kill a Big Rhino";
			killCounts [0] =1;
			bonusValue = 800;
			targetType[0] = Constants.EnemyType.kEnemyRhino;
			extraCount = 3;
			extraType = Constants.ExtraType.kExtraCount;
			break;
		case 10:
			heading = "Elephant Takedown";
			description = "Kill 1 Elephant";
			killCounts [0] =1;
			bonusValue = 800;
			targetType[0] = Constants.EnemyType.kEnemyElephant;
			break;
		case 11:
			heading = "Rhino Defense";
			description = "Kill 2 Rhinos";
			killCounts [0] =2;
			bonusValue = 0;
			targetType[0] = Constants.EnemyType.kEnemyRhino;
			break;
		case 12:
			heading = "Defend Your Pride";
			description = "You must defend your pride against 2 attacking Lions";
			killCounts [0] =2;
			bonusValue = 0;
			targetType[0] = Constants.EnemyType.kEnemyLion;
			// Adventures 9 and 12 are the only ones that set extraCount.
			extraType = Constants.ExtraType.kExtraSpecialLion;
			extraCount = 2;
			break;
		}
		
		return new Constants.AdventuresData(heading, description,  killCounts, bonusValue, targetType, extraType, extraCount);
	}
}
