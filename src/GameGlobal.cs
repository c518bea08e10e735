/*
 * Holds game-wide static state and persists the player's Statistics through PlayerPrefs. The
 * static constructor builds the shared arrays and resource paths. SaveData flattens the Statistics
 * fields into the 108 slots of g_value and writes each one as an int under Key_ followed by its
 * slot number. loadData reads those keys back, fills defaults for a few slots missing from storage
 * and copies the slots into g_statistics. It skips all of this while
 * GameConstants.isGlobleDateLoad is 1, which it sets on its first call. The slot layout in
 * SaveData and loadData must stay identical.
 */
using UnityEngine;

[System.Serializable]
public class GameGlobal : System.Object
{
	/// <summary>
	/// Slot values indexed 0 to g_TotalVar - 1. Each slot must hold a boxed int by the time
	/// SaveData writes it.
	/// </summary>
	[System.NonSerializedAttribute]
	public static UnityScript.Lang.Array g_value;

	/// <summary>
	/// PlayerPrefs key for each slot, rebuilt as Key_ plus the index by both SaveData and loadData.
	/// </summary>
	[System.NonSerializedAttribute]
	public static UnityScript.Lang.Array g_key;

	/// <summary>
	/// Number of persisted slots. It must equal the highest slot used in SaveData and loadData plus
	/// one, so adding a saved field means raising it.
	/// </summary>
	[System.NonSerializedAttribute]
	public static int g_TotalVar;

	[System.NonSerializedAttribute]
	public static UnityScript.Lang.Array g_FortArray;

	[System.NonSerializedAttribute]
	public static UnityScript.Lang.Array g_PlayerLevelpro;

	[System.NonSerializedAttribute]
	public static UnityScript.Lang.Array g_TaskArray;

	[System.NonSerializedAttribute]
	public static Statistics g_statistics;

	/// <summary>
	/// This and the following counters and timers are not set in the static constructor, so they
	/// start at 0, 0f or false.
	/// </summary>
	[System.NonSerializedAttribute]
	public static int g_PowerFull;

	[System.NonSerializedAttribute]
	public static bool g_isTimeUp;

	[System.NonSerializedAttribute]
	public static int g_ZombieNum;

	[System.NonSerializedAttribute]
	public static int g_UpgradeGold;

	[System.NonSerializedAttribute]
	public static int g_ToolPower;

	[System.NonSerializedAttribute]
	public static int g_ToolBomCount;

	[System.NonSerializedAttribute]
	public static float g_ToolsStopTime;

	[System.NonSerializedAttribute]
	public static float g_ToolRangeTime;

	[System.NonSerializedAttribute]
	public static float g_ToolContinueTime;

	/// <summary>
	/// Base resource path. The three interface paths below are built from it in the static
	/// constructor.
	/// </summary>
	[System.NonSerializedAttribute]
	public static string g_RootPath;

	[System.NonSerializedAttribute]
	public static string g_DiggingsPath;

	[System.NonSerializedAttribute]
	public static string g_GraveyardPath;

	[System.NonSerializedAttribute]
	public static string g_CoverPath;

	/// <summary>
	/// IMG_DIR repeats g_RootPath with a trailing slash but is set from its own literal, so
	/// changing one does not change the other.
	/// </summary>
	[System.NonSerializedAttribute]
	public static string IMG_DIR;

	static GameGlobal()
	{
		// g_TotalVar has to be assigned before g_value and g_key are created from it below.
		g_TotalVar = 108;
		// Eight entries, each starting at zero.
		g_FortArray = new UnityScript.Lang.Array(new object[]
		{
			0,
			0,
			0,
			0,
			0,
			0,
			0,
			0
		});
		// Player-level and task lists start empty, and g_statistics starts as a fresh Statistics
		// that loadData later fills.
		g_PlayerLevelpro = new UnityScript.Lang.Array();
		g_TaskArray = new UnityScript.Lang.Array();
		g_statistics = new Statistics();
		GameGlobal.g_value = new UnityScript.Lang.Array(g_TotalVar);
		GameGlobal.g_key = new UnityScript.Lang.Array(g_TotalVar);
		// Paths are relative, as Resources.Load expects. The derived paths must be built after
		// g_RootPath.
		g_RootPath = "image/640x960/scene";
		g_DiggingsPath = g_RootPath + "/interface/diggings";
		g_GraveyardPath = g_RootPath + "/interface/graveyard";
		g_CoverPath = g_RootPath + "/interface/cover";
		IMG_DIR = "image/640x960/scene/";
	}

	public static void SaveData()
	{
		int i = 0;
		// Layout: 0-4 scalars, 5-8 the four weapons, 9 player level, then four blocks of twelve
		// counters: catch 10-21, kill 22-33, burn 34-45, shot 46-57.
		GameGlobal.g_value[0] = g_statistics.m_CurFort;
		GameGlobal.g_value[1] = g_statistics.m_PowerValue;
		GameGlobal.g_value[2] = g_statistics.m_GoldCount;
		GameGlobal.g_value[3] = g_statistics.m_Score;
		GameGlobal.g_value[4] = g_statistics.m_MineLevle;
		// Weapon entries are stored without a cast here. The conversion to int happens when the
		// slot is written below.
		GameGlobal.g_value[5] = g_statistics.m_Weapon[0];
		GameGlobal.g_value[6] = g_statistics.m_Weapon[1];
		GameGlobal.g_value[7] = g_statistics.m_Weapon[2];
		GameGlobal.g_value[8] = g_statistics.m_Weapon[3];
		GameGlobal.g_value[9] = g_statistics.m_PlayerLevel;
		GameGlobal.g_value[10] = g_statistics.m_CatchCount[0];
		GameGlobal.g_value[11] = g_statistics.m_CatchCount[1];
		GameGlobal.g_value[12] = g_statistics.m_CatchCount[2];
		GameGlobal.g_value[13] = g_statistics.m_CatchCount[3];
		GameGlobal.g_value[14] = g_statistics.m_CatchCount[4];
		GameGlobal.g_value[15] = g_statistics.m_CatchCount[5];
		GameGlobal.g_value[16] = g_statistics.m_CatchCount[6];
		GameGlobal.g_value[17] = g_statistics.m_CatchCount[7];
		GameGlobal.g_value[18] = g_statistics.m_CatchCount[8];
		GameGlobal.g_value[19] = g_statistics.m_CatchCount[9];
		GameGlobal.g_value[20] = g_statistics.m_CatchCount[10];
		GameGlobal.g_value[21] = g_statistics.m_CatchCount[11];
		GameGlobal.g_value[22] = g_statistics.m_KillCount[0];
		GameGlobal.g_value[23] = g_statistics.m_KillCount[1];
		GameGlobal.g_value[24] = g_statistics.m_KillCount[2];
		GameGlobal.g_value[25] = g_statistics.m_KillCount[3];
		GameGlobal.g_value[26] = g_statistics.m_KillCount[4];
		GameGlobal.g_value[27] = g_statistics.m_KillCount[5];
		GameGlobal.g_value[28] = g_statistics.m_KillCount[6];
		GameGlobal.g_value[29] = g_statistics.m_KillCount[7];
		GameGlobal.g_value[30] = g_statistics.m_KillCount[8];
		GameGlobal.g_value[31] = g_statistics.m_KillCount[9];
		GameGlobal.g_value[32] = g_statistics.m_KillCount[10];
		GameGlobal.g_value[33] = g_statistics.m_KillCount[11];
		GameGlobal.g_value[34] = g_statistics.m_BurnCount[0];
		GameGlobal.g_value[35] = g_statistics.m_BurnCount[1];
		GameGlobal.g_value[36] = g_statistics.m_BurnCount[2];
		GameGlobal.g_value[37] = g_statistics.m_BurnCount[3];
		GameGlobal.g_value[38] = g_statistics.m_BurnCount[4];
		GameGlobal.g_value[39] = g_statistics.m_BurnCount[5];
		GameGlobal.g_value[40] = g_statistics.m_BurnCount[6];
		GameGlobal.g_value[41] = g_statistics.m_BurnCount[7];
		GameGlobal.g_value[42] = g_statistics.m_BurnCount[8];
		GameGlobal.g_value[43] = g_statistics.m_BurnCount[9];
		GameGlobal.g_value[44] = g_statistics.m_BurnCount[10];
		GameGlobal.g_value[45] = g_statistics.m_BurnCount[11];
		GameGlobal.g_value[46] = g_statistics.m_ShotCount[0];
		GameGlobal.g_value[47] = g_statistics.m_ShotCount[1];
		GameGlobal.g_value[48] = g_statistics.m_ShotCount[2];
		GameGlobal.g_value[49] = g_statistics.m_ShotCount[3];
		GameGlobal.g_value[50] = g_statistics.m_ShotCount[4];
		GameGlobal.g_value[51] = g_statistics.m_ShotCount[5];
		GameGlobal.g_value[52] = g_statistics.m_ShotCount[6];
		GameGlobal.g_value[53] = g_statistics.m_ShotCount[7];
		GameGlobal.g_value[54] = g_statistics.m_ShotCount[8];
		GameGlobal.g_value[55] = g_statistics.m_ShotCount[9];
		GameGlobal.g_value[56] = g_statistics.m_ShotCount[10];
		GameGlobal.g_value[57] = g_statistics.m_ShotCount[11];
		// Then 58-62 tool counts, 63-66 misuse entries, 67-74 the eight fort counts, 75-78 income,
		// consume and game time, 79-88 the two five-entry tool counters, and 89-107 single values.
		GameGlobal.g_value[58] = g_statistics.m_ToolCount[0];
		GameGlobal.g_value[59] = g_statistics.m_ToolCount[1];
		GameGlobal.g_value[60] = g_statistics.m_ToolCount[2];
		GameGlobal.g_value[61] = g_statistics.m_ToolCount[3];
		GameGlobal.g_value[62] = g_statistics.m_ToolCount[4];
		GameGlobal.g_value[63] = g_statistics.m_MisuseTool[0];
		GameGlobal.g_value[64] = g_statistics.m_MisuseTool[1];
		GameGlobal.g_value[65] = g_statistics.m_MisuseTool[2];
		GameGlobal.g_value[66] = g_statistics.m_MisuseTool[3];
		GameGlobal.g_value[67] = g_statistics.m_FortCount[0];
		GameGlobal.g_value[68] = g_statistics.m_FortCount[1];
		GameGlobal.g_value[69] = g_statistics.m_FortCount[2];
		GameGlobal.g_value[70] = g_statistics.m_FortCount[3];
		GameGlobal.g_value[71] = g_statistics.m_FortCount[4];
		GameGlobal.g_value[72] = g_statistics.m_FortCount[5];
		GameGlobal.g_value[73] = g_statistics.m_FortCount[6];
		GameGlobal.g_value[74] = g_statistics.m_FortCount[7];
		GameGlobal.g_value[75] = g_statistics.m_Income;
		GameGlobal.g_value[76] = g_statistics.m_Consume;
		GameGlobal.g_value[77] = g_statistics.m_GameTimeHour;
		GameGlobal.g_value[78] = g_statistics.m_GameTimeDate;
		GameGlobal.g_value[79] = g_statistics.m_BuyTool1Count[0];
		GameGlobal.g_value[80] = g_statistics.m_BuyTool1Count[1];
		GameGlobal.g_value[81] = g_statistics.m_BuyTool1Count[2];
		GameGlobal.g_value[82] = g_statistics.m_BuyTool1Count[3];
		GameGlobal.g_value[83] = g_statistics.m_BuyTool1Count[4];
		GameGlobal.g_value[84] = g_statistics.m_UseTool1Count[0];
		GameGlobal.g_value[85] = g_statistics.m_UseTool1Count[1];
		GameGlobal.g_value[86] = g_statistics.m_UseTool1Count[2];
		GameGlobal.g_value[87] = g_statistics.m_UseTool1Count[3];
		GameGlobal.g_value[88] = g_statistics.m_UseTool1Count[4];
		GameGlobal.g_value[89] = g_statistics.m_HitContinueCount;
		GameGlobal.g_value[90] = g_statistics.m_SoundOn;
		GameGlobal.g_value[91] = g_statistics.m_MusicOn;
		GameGlobal.g_value[92] = g_statistics.m_Language;
		GameGlobal.g_value[93] = g_statistics.m_SkinType;
		GameGlobal.g_value[94] = g_statistics.m_ZombieSleep;
		GameGlobal.g_value[95] = g_statistics.m_ZombieOutput;
		GameGlobal.g_value[96] = g_statistics.m_NotifyOn;
		GameGlobal.g_value[97] = g_statistics.m_EnterCount;
		GameGlobal.g_value[98] = g_statistics.m_EnterPotCount;
		GameGlobal.g_value[99] = g_statistics.m_EnterShopCount;
		GameGlobal.g_value[100] = g_statistics.m_GoldRetaliationCount;
		GameGlobal.g_value[101] = g_statistics.m_PositiveRetaliationCount;
		GameGlobal.g_value[102] = g_statistics.m_OneFortGoldCount;
		GameGlobal.g_value[103] = g_statistics.m_FortNotHitCount;
		GameGlobal.g_value[104] = g_statistics.m_ExperienceCount;
		GameGlobal.g_value[105] = g_statistics.m_DevlsPotCount;
		GameGlobal.g_value[106] = g_statistics.m_MinerCount;
		GameGlobal.g_value[107] = g_statistics.m_ShardImageCount;
		// Keys are rebuilt on each save, so a save that runs before loadData still writes Key_0 to
		// Key_107.
		for (i = 0; (i < g_TotalVar); i++)
		{
			GameGlobal.g_key[i] = "Key_" + i;
			// The (int) cast unboxes the slot. A slot holding anything other than a boxed int
			// throws InvalidCastException here and stops the remaining writes.
			UnityEngine.PlayerPrefs.SetInt((string)GameGlobal.g_key[i], (int)GameGlobal.g_value[i]);
		}
	}

	public static void loadData()
	{
		// The flag is set before any reads, so while it stays 1, later calls return at once
		// without touching g_statistics.
		if (GameConstants.isGlobleDateLoad == 1)
		{
			return;
		}
		GameConstants.isGlobleDateLoad = 1;
		// Reads each slot from 0 to 107, rebuilding its key first so the HasKey checks below look
		// up the same name.
		for (int i = 0; (i < g_TotalVar); i++)
		{
			GameGlobal.g_key[i] = "Key_" + i;
			// PlayerPrefs.GetInt returns 0 for a missing key, so absent slots stay 0 unless a
			// default below replaces it.
			GameGlobal.g_value[i] = PlayerPrefs.GetInt((string)GameGlobal.g_key[i]);
			// Defaults apply only when the key is absent, not when it holds 0. Slots 90, 91 and 96
			// get 1, slots 2 and 75 get 200, and slot 1 gets 250. A fresh install therefore starts
			// with m_GoldCount and m_Income at 200 and m_PowerValue at 250.
			if (i == 90)
			{
				if (!PlayerPrefs.HasKey((string)GameGlobal.g_key[i]))
				{
					GameGlobal.g_value[i] = 1;
				}
			}
			else
			{
				if (i == 91)
				{
					if (!PlayerPrefs.HasKey((string)GameGlobal.g_key[i]))
					{
						GameGlobal.g_value[i] = 1;
					}
				}
				else
				{
					if (i == 96)
					{
						if (!PlayerPrefs.HasKey((string)GameGlobal.g_key[i]))
						{
							GameGlobal.g_value[i] = 1;
						}
					}
					else
					{
						if (i == 2)
						{
							if (!PlayerPrefs.HasKey((string)GameGlobal.g_key[i]))
							{
								GameGlobal.g_value[i] = 200;
							}
						}
						else
						{
							if (i == 75)
							{
								if (!PlayerPrefs.HasKey((string)GameGlobal.g_key[i]))
								{
									GameGlobal.g_value[i] = 200;
								}
							}
							else
							{
								if (i == 1)
								{
									if (!PlayerPrefs.HasKey((string)GameGlobal.g_key[i]))
									{
										GameGlobal.g_value[i] = 250;
									}
								}
							}
						}
					}
				}
			}
		}
		// Copies back in the same slot layout SaveData used. Scalar fields unbox each slot with
		// (int), while array entries take the boxed values as they are.
		g_statistics.m_CurFort = (int)GameGlobal.g_value[0];
		g_statistics.m_PowerValue = (int)GameGlobal.g_value[1];
		g_statistics.m_GoldCount = (int)GameGlobal.g_value[2];
		g_statistics.m_Score = (int)GameGlobal.g_value[3];
		g_statistics.m_MineLevle = (int)GameGlobal.g_value[4];
		// Array entries return to the positions SaveData read them from; for example, slot 22 goes
		// back to m_KillCount[0].
		g_statistics.m_Weapon[0] = GameGlobal.g_value[5];
		g_statistics.m_Weapon[1] = GameGlobal.g_value[6];
		g_statistics.m_Weapon[2] = GameGlobal.g_value[7];
		g_statistics.m_Weapon[3] = GameGlobal.g_value[8];
		g_statistics.m_PlayerLevel = (int)GameGlobal.g_value[9];
		g_statistics.m_CatchCount[0] = GameGlobal.g_value[10];
		g_statistics.m_CatchCount[1] = GameGlobal.g_value[11];
		g_statistics.m_CatchCount[2] = GameGlobal.g_value[12];
		g_statistics.m_CatchCount[3] = GameGlobal.g_value[13];
		g_statistics.m_CatchCount[4] = GameGlobal.g_value[14];
		g_statistics.m_CatchCount[5] = GameGlobal.g_value[15];
		g_statistics.m_CatchCount[6] = GameGlobal.g_value[16];
		g_statistics.m_CatchCount[7] = GameGlobal.g_value[17];
		g_statistics.m_CatchCount[8] = GameGlobal.g_value[18];
		g_statistics.m_CatchCount[9] = GameGlobal.g_value[19];
		g_statistics.m_CatchCount[10] = GameGlobal.g_value[20];
		g_statistics.m_CatchCount[11] = GameGlobal.g_value[21];
		g_statistics.m_KillCount[0] = GameGlobal.g_value[22];
		g_statistics.m_KillCount[1] = GameGlobal.g_value[23];
		g_statistics.m_KillCount[2] = GameGlobal.g_value[24];
		g_statistics.m_KillCount[3] = GameGlobal.g_value[25];
		g_statistics.m_KillCount[4] = GameGlobal.g_value[26];
		g_statistics.m_KillCount[5] = GameGlobal.g_value[27];
		g_statistics.m_KillCount[6] = GameGlobal.g_value[28];
		g_statistics.m_KillCount[7] = GameGlobal.g_value[29];
		g_statistics.m_KillCount[8] = GameGlobal.g_value[30];
		g_statistics.m_KillCount[9] = GameGlobal.g_value[31];
		g_statistics.m_KillCount[10] = GameGlobal.g_value[32];
		g_statistics.m_KillCount[11] = GameGlobal.g_value[33];
		g_statistics.m_BurnCount[0] = GameGlobal.g_value[34];
		g_statistics.m_BurnCount[1] = GameGlobal.g_value[35];
		g_statistics.m_BurnCount[2] = GameGlobal.g_value[36];
		g_statistics.m_BurnCount[3] = GameGlobal.g_value[37];
		g_statistics.m_BurnCount[4] = GameGlobal.g_value[38];
		g_statistics.m_BurnCount[5] = GameGlobal.g_value[39];
		g_statistics.m_BurnCount[6] = GameGlobal.g_value[40];
		g_statistics.m_BurnCount[7] = GameGlobal.g_value[41];
		g_statistics.m_BurnCount[8] = GameGlobal.g_value[42];
		g_statistics.m_BurnCount[9] = GameGlobal.g_value[43];
		g_statistics.m_BurnCount[10] = GameGlobal.g_value[44];
		g_statistics.m_BurnCount[11] = GameGlobal.g_value[45];
		g_statistics.m_ShotCount[0] = GameGlobal.g_value[46];
		g_statistics.m_ShotCount[1] = GameGlobal.g_value[47];
		g_statistics.m_ShotCount[2] = GameGlobal.g_value[48];
		g_statistics.m_ShotCount[3] = GameGlobal.g_value[49];
		g_statistics.m_ShotCount[4] = GameGlobal.g_value[50];
		g_statistics.m_ShotCount[5] = GameGlobal.g_value[51];
		g_statistics.m_ShotCount[6] = GameGlobal.g_value[52];
		g_statistics.m_ShotCount[7] = GameGlobal.g_value[53];
		g_statistics.m_ShotCount[8] = GameGlobal.g_value[54];
		g_statistics.m_ShotCount[9] = GameGlobal.g_value[55];
		g_statistics.m_ShotCount[10] = GameGlobal.g_value[56];
		g_statistics.m_ShotCount[11] = GameGlobal.g_value[57];
		g_statistics.m_ToolCount[0] = GameGlobal.g_value[58];
		g_statistics.m_ToolCount[1] = GameGlobal.g_value[59];
		g_statistics.m_ToolCount[2] = GameGlobal.g_value[60];
		g_statistics.m_ToolCount[3] = GameGlobal.g_value[61];
		g_statistics.m_ToolCount[4] = GameGlobal.g_value[62];
		g_statistics.m_MisuseTool[0] = GameGlobal.g_value[63];
		g_statistics.m_MisuseTool[1] = GameGlobal.g_value[64];
		g_statistics.m_MisuseTool[2] = GameGlobal.g_value[65];
		g_statistics.m_MisuseTool[3] = GameGlobal.g_value[66];
		g_statistics.m_FortCount[0] = GameGlobal.g_value[67];
		g_statistics.m_FortCount[1] = GameGlobal.g_value[68];
		g_statistics.m_FortCount[2] = GameGlobal.g_value[69];
		g_statistics.m_FortCount[3] = GameGlobal.g_value[70];
		g_statistics.m_FortCount[4] = GameGlobal.g_value[71];
		g_statistics.m_FortCount[5] = GameGlobal.g_value[72];
		g_statistics.m_FortCount[6] = GameGlobal.g_value[73];
		g_statistics.m_FortCount[7] = GameGlobal.g_value[74];
		// Slots 75 to 78 and 89 to 107 return to single int fields. After a fresh start these
		// carry the defaults set above, such as m_SoundOn = 1.
		g_statistics.m_Income = (int)GameGlobal.g_value[75];
		g_statistics.m_Consume = (int)GameGlobal.g_value[76];
		g_statistics.m_GameTimeHour = (int)GameGlobal.g_value[77];
		g_statistics.m_GameTimeDate = (int)GameGlobal.g_value[78];
		g_statistics.m_BuyTool1Count[0] = GameGlobal.g_value[79];
		g_statistics.m_BuyTool1Count[1] = GameGlobal.g_value[80];
		g_statistics.m_BuyTool1Count[2] = GameGlobal.g_value[81];
		g_statistics.m_BuyTool1Count[3] = GameGlobal.g_value[82];
		g_statistics.m_BuyTool1Count[4] = GameGlobal.g_value[83];
		g_statistics.m_UseTool1Count[0] = GameGlobal.g_value[84];
		g_statistics.m_UseTool1Count[1] = GameGlobal.g_value[85];
		g_statistics.m_UseTool1Count[2] = GameGlobal.g_value[86];
		g_statistics.m_UseTool1Count[3] = GameGlobal.g_value[87];
		g_statistics.m_UseTool1Count[4] = GameGlobal.g_value[88];
		g_statistics.m_HitContinueCount = (int)GameGlobal.g_value[89];
		g_statistics.m_SoundOn = (int)GameGlobal.g_value[90];
		g_statistics.m_MusicOn = (int)GameGlobal.g_value[91];
		g_statistics.m_Language = (int)GameGlobal.g_value[92];
		g_statistics.m_SkinType = (int)GameGlobal.g_value[93];
		g_statistics.m_ZombieSleep = (int)GameGlobal.g_value[94];
		g_statistics.m_ZombieOutput = (int)GameGlobal.g_value[95];
		g_statistics.m_NotifyOn = (int)GameGlobal.g_value[96];
		g_statistics.m_EnterCount = (int)GameGlobal.g_value[97];
		g_statistics.m_EnterPotCount = (int)GameGlobal.g_value[98];
		g_statistics.m_EnterShopCount = (int)GameGlobal.g_value[99];
		g_statistics.m_GoldRetaliationCount = (int)GameGlobal.g_value[100];
		g_statistics.m_PositiveRetaliationCount = (int)GameGlobal.g_value[101];
		g_statistics.m_OneFortGoldCount = (int)GameGlobal.g_value[102];
		g_statistics.m_FortNotHitCount = (int)GameGlobal.g_value[103];
		g_statistics.m_ExperienceCount = (int)GameGlobal.g_value[104];
		g_statistics.m_DevlsPotCount = (int)GameGlobal.g_value[105];
		g_statistics.m_MinerCount = (int)GameGlobal.g_value[106];
		g_statistics.m_ShardImageCount = (int)GameGlobal.g_value[107];
	}

	/// <summary>
	/// Fills each element of res with a Texture2D from Resources, building its name from the
	/// pattern in name with the number i + 1. path is prefixed exactly as given, with no separator
	/// added.
	/// </summary>
	public static void LoadBtnRes(Texture2D[] res, string path, string name)
	{
		int i = 0;
		string s = null;
		for (i = 0; (i < res.Length); i++)
		{
			// Numbers 1 to 9 replace %d. From 10 on, 0%d is replaced instead, so the pattern's
			// padding zero is dropped. Example: icon_0%d gives icon_01 for i = 0 and icon_10 for i
			// = 9.
			if ((i < 9))
			{
				s = path + name.Replace("%d", (i + 1).ToString());
			}
			else
			{
				s = path + name.Replace("0%d", (i + 1).ToString());
			}
			// The as cast leaves the element null when nothing loads or the asset is not a
			// Texture2D.
			res[i] = UnityEngine.Resources.Load(s) as Texture2D;
		}
	}
}
