using System;

/// <summary>
/// Level indices, ids and the battle and mine tuning tables. The tables start at the defaults of
/// DataScene's editor; DataScene.Save overwrites the ones it edits. Per-zombie tables have 12
/// entries in zombie type order, per-fort tables 7 entries in fort order.
/// </summary>
[Serializable]
public class GameConstants
{
	// Build indices of the levels.
	public const int KScreenCover = 1;
	public const int KScreenGraveyard = 2;

	// Value of Utils.GetScreenResProfile on a 480 x 320 screen (short side, then long side).
	public const int KScreenRes320480 = 320480;

	// AnimPlane ids of the magic book's buttons.
	public const int KMenuMagicBook_left = 0;
	public const int KMenuMagicBook_right = 1;
	public const int KMenuMagicBook_close = 2;

	// gLampStatus: 0 is off; a zombie in the mine has a stone ready, or a zombie was caught.
	public const int LAMP_STATUS_MINE = 1;
	public const int LAMP_STATUS_CATCH = 2;

	[NonSerialized]
	public static int gLampStatus;

	[NonSerialized]
	public static int isCageFull;

	[NonSerialized]
	public static int isGlobleDateLoad;

	[NonSerialized]
	public static float HitRangeMuti = 1f;

	[NonSerialized]
	public static float[] ZombieHP = new float[12]{ 10, 20, 30, 40, 50, 60, 70, 80, 90, 100, 110, 120 };
	[NonSerialized]
	public static float[] CatchRate = new float[12]{ 0.03f, 0.02f, 0.02f, 0.02f, 0.02f, 0.02f, 0.01f, 0.01f, 0.005f, 0.005f, 0.005f, 0.005f };
	[NonSerialized]
	public static float[] PurifyRate = new float[12]{ 0.5f, 0.4f, 0.3f, 0.25f, 0.2f, 0.15f, 0.1f, 0.05f, 0.03f, 0.02f, 0.01f, 0f };
	[NonSerialized]
	public static float[] PurifyRateAdd = new float[12]{ 0.03f, 0.01f, 0.01f, 0.01f, 0.01f, 0.01f, 0.01f, 0.005f, 0.0004f, 0.0003f, 0.0002f, 0.0001f };
	// Score for a purified zombie (DataScene's "分值" row).
	[NonSerialized]
	public static int[] HitScore = new int[12]{ 1, 2, 4, 7, 10, 20, 30, 40, 50, 70, 100, 300 };
	// Coins for a purified zombie (DataScene's "金币" row).
	[NonSerialized]
	public static int[] ZombieCoins = new int[12]{ 1, 2, 4, 7, 10, 20, 30, 40, 50, 70, 100, 300 };
	// Power a mined power stone gives, as MineManager.getPruducePowerValue: 10 for every type.
	[NonSerialized]
	public static int[] PowerStoneValue = new int[12]{ 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10 };
	// Base gold a mine tool costs on a zombie, as MineManager.m_wakeUpPower: 1 to 12 by type.
	[NonSerialized]
	public static int[] PropConsume = new int[12]{ 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 };

	[NonSerialized]
	public static float[] HitHP = new float[7]{ 1, 2, 3, 4, 5, 6, 7 };
	[NonSerialized]
	public static int[] HitRange = new int[7]{ 120, 130, 140, 150, 160, 175, 190 };
	[NonSerialized]
	public static float[] CatchRateMuti = new float[7]{ 1.0f, 1.1f, 1.2f, 1.3f, 1.4f, 1.5f, 1.6f };
	// A shot from fort n costs n + 1 coins (FortHandle).
	[NonSerialized]
	public static int[] BULLETCOST = new int[7]{ 1, 2, 3, 4, 5, 6, 7 };

	// Minutes a mine zombie works before its stone is ready.
	[NonSerialized]
	public static float ProduceMinTime = 20;
	[NonSerialized]
	public static float ProduceMaxTime = 30;

	/// <summary>
	/// Values of ZombieMainList.ZombieNormal.m_status under the names some callers use.
	/// </summary>
	public static class ZombieActionStatus
	{
		public const int Z_NORMAL = ZombieMainList.ZS_WALK;
		public const int ZOMBIE_ANI = ZombieMainList.ZS_WALK;
		public const int Z_HIT_DEAD = ZombieMainList.ZS_DEATH;
		public const int ZOMBIE_DIE = ZombieMainList.ZS_DEATH;
		public const int Z_CAPTIVITY = ZombieMainList.ZS_UPDATE;
		public const int MINE_ANI = ZombieMainList.ZS_UPDATE;
	}
}
