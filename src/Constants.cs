/*
 * Shared enums and the adventure goal record used across the game; Controller builds
 * AdventuresData and stores per-type kill counts keyed by EnemyType's integer value.
 */
using UnityEngine;

public static class Constants
{	public enum GameState
	{
		kGameStateNotStarted,
		kGameStateStarted,
		kGameStatePaused,
		kGameStateEnded,
	};
	
	public enum GameType
	{
		kGameTypeNormal,
		kGameTypeAdventures,
		kGameTypeBattles,
	};

	public enum AdventuresPanelType
	{
		kAdventuresPanelStart,
		kAdventuresPanelFailed,
		kAdventuresPanelCompleted,
	};

	public enum PlayerState
	{
		kPlayerIdle,
		kPlayerWalking, 
		kPlayerRunning, 
		kPlayerJumpingUp,
		kPlayerJumpingDown,
		kPlayerAttacking,
		kPlayerTakingDamage,
		kPlayerDead,
	};

	public enum EnemyState
	{
		kEnemyFree,
		kEnemyIdle, 
		kEnemyRunning, 
		kEnemyDead ,
		kEnemyChangingDirection,
		kEnemyAttacking,
	};

	/// <summary>
	/// Order matters: Controller.GetTotalKills sums integer types 1 through 9, which are
	/// kEnemyGazelle to kEnemyCheetah, and leaves out kEnemyNone (0).
	/// </summary>
	public enum EnemyType
	{
		kEnemyNone,
		kEnemyGazelle,
		kEnemyZebra,
		kEnemyEagle,
		kEnemyLion,
		kEnemyElephant,
		kEnemyRabbit,
		kEnemyRhino,
		kEnemyWarthog,
		kEnemyCheetah,
	};

	public enum ExtraType
	{
		kExtraNone,
		kExtraMate,
		kExtraSpecialLion,
		kExtraBabyElephant,
		/// <summary>
		/// Besides its place in the list, adventure 9 uses kExtraCount as its extra type, paired
		/// with an extraCount.
		/// </summary>
		kExtraBabyWarthog,
		kExtraCount,
	};

	public enum CameraState
	{
		kCameraStarting,
		kCameraBack,
		kCameraTop,
		kCameraRotating,
	};

	/// <summary>
	/// Read-only goal record in which killCount and targetType are parallel arrays, entry i giving
	/// how many of targetType[i] to kill. The accessors return the stored arrays themselves, so a
	/// caller that edits them changes the record.
	/// </summary>
	public struct AdventuresData
	{
		public AdventuresData(string heading, string description, int[] killCount, int bonusValue, Constants.EnemyType[] targetType, Constants.ExtraType extraType, int extraCount)
		{
			this.heading = heading;
			this.description = description;
			this.killCount = killCount;
			this.bonusValue = bonusValue;
			this.targetType = targetType;
			this.extraType = extraType;
			this.extraCount = extraCount;
		}
		
		public string Heading()
		{
			return this.heading;
		}
		
		public string Description()
		{
			return this.description;
		}

		public int[] KillCount()
		{
			return this.killCount;
		}

		public int BonusValue()
		{
			return this.bonusValue;
		}

		public Constants.EnemyType[] TargetType()
		{
			return this.targetType;
		}

		public Constants.ExtraType Extra()
		{
			return extraType;
		}

		public int ExtraCount()
		{
			return extraCount;
		}

		string heading;
		string description;
		EnemyType[] targetType;
		int[] killCount;
		int bonusValue;
		ExtraType extraType;
		int extraCount;
	};
}
