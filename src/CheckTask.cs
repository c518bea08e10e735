/*
 * Tracks three independent chains of player goals, each named by a tag (11, 12, 13) and placed by
 * an absolute index into shared DataGlobal tables, and detects when each chain's current goal is
 * met. Awake restores each chain's index and target from PlayerPrefs or, on first run, builds the
 * first goal with MakeTaskByType, which sets the target from the global statistics and saves it.
 * Each frame Update has CheckTaskByType compare live statistics with the targets, then announces
 * at most one completed goal, plays a sound, may open a share screen and adds experience through
 * ComputerPlayerLevel. Moving on is deferred: completion only sets an IsDone flag, and SetNewTask,
 * reached through SaveTaskDone, later builds the next goal and saves all three chains.
 * GetRatioByIndex reports progress toward a goal as a fraction.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class CheckTask : MonoBehaviour{
	/// <summary>
	/// Absolute index of each chain's current goal into the DataGlobal tables for descriptions,
	/// rewards (g_TasksValue) and sharing. MakeTaskByType and CheckTaskByType subtract the chain's
	/// start index to pick the goal, while GetRatioByIndex and SetNewTask work with absolute
	/// numbers. SetNewTask parks a chain at -2 once it passes its last goal.
	/// </summary>
	private int m_Task1Index;
	private int m_Task2Index;
	private int m_Task3Index;
	/// <summary>
	/// Target that the chain's live count must reach; CheckTaskByType finishes the goal when count
	/// &gt;= target. MakeTaskByType sets it either to a fixed number after zeroing a counter, or to
	/// a cumulative value plus a margin. Update raises it to 100000 on completion. It is held as
	/// float but persisted through PlayerPrefs as int.
	/// </summary>
	private float m_Task1Done;
	private float m_Task2Done;
	private float m_Task3Done;
	/// <summary>
	/// Set by CheckTaskByType when a goal is met and never cleared there; Update consumes it to
	/// announce the completion, and MakeTaskByType clears it whenever it builds a goal for the
	/// chain.
	/// </summary>
	private bool m_Task1Finish;
	private bool m_Task2Finish;
	private bool m_Task3Finish;
	/// <summary>
	/// Tags passed to the by-type methods to select a chain. MakeTaskByType and CheckTaskByType
	/// ignore any tag other than these three, but GetIndexByType and GetNewTaskBooleanByType treat
	/// any tag that is not 11 or 12 as the third chain.
	/// </summary>
	[NonSerialized]
	public static int m_Task1Tag = 11;
	[NonSerialized]
	public static int m_Task2Tag = 12;
	[NonSerialized]
	public static int m_Task3Tag = 13;
	/// <summary>
	/// Raised on completion and handed out once by GetNewTaskBooleanByType, which clears it on the
	/// read that returns true.
	/// </summary>
	private bool m_Task1New;
	private bool m_Task2New;
	private bool m_Task3New;
	/// <summary>
	/// Marks a chain whose goal was completed but not yet replaced. Update sets it and SetNewTask
	/// consumes it to build the next goal, so a completed chain keeps its old index until
	/// SetNewTask runs.
	/// </summary>
	private bool m_Task1IsDone;
	private bool m_Task2IsDone;
	private bool m_Task3IsDone;
	/// <summary>
	/// Component on the same GameObject, looked up in Awake. Update reads its task layer
	/// visibility, and both Update and SetNewTask send it task text through SetTaskInfo.
	/// </summary>
	private Main main;
	/// <summary>
	/// While true, Update returns at once, so no goal is checked or announced. Update and two
	/// direct-check goals in CheckTaskByType set it; nothing in this class sets it back to false.
	/// </summary>
	public bool m_Playing;
	/// <summary>
	/// Plays the completion sound; Awake loads its clip from Resources when this field is assigned.
	/// </summary>
	public AudioSource m_Audio;
	/// <summary>
	/// Restores or creates the state of the three chains in the same pattern, keyed by
	/// DataGlobal.g_TaskIndex[n] and g_TaskDoneCount[n] for chain n. The presence of the index key
	/// alone decides which path a chain takes.
	/// </summary>
	public virtual void Awake (){
		if (!PlayerPrefs.HasKey(DataGlobal.g_TaskIndex[0]))
		{
			// First run for this chain: start at its first goal. MakeTaskByType zeroes or samples
			// the statistics for that goal, sets the target and writes both keys, so the next
			// launch takes the restore branch.
			m_Task1Index = DataGlobal.g_TaskStartIndex[0];
			MakeTaskByType(m_Task1Tag,m_Task1Index);
		}
		else
		{
			// Restores the target as saved, as an int. It is not recomputed from the statistics,
			// so a delta goal keeps the absolute value it was built with.
			m_Task1Done = PlayerPrefs.GetInt(DataGlobal.g_TaskDoneCount[0]);
			m_Task1Index = PlayerPrefs.GetInt(DataGlobal.g_TaskIndex[0]);
		}
		if (!PlayerPrefs.HasKey(DataGlobal.g_TaskIndex[1]))
		{
			m_Task2Index = DataGlobal.g_TaskStartIndex[1];
			MakeTaskByType(m_Task2Tag,m_Task2Index);
		}
		else
		{
			m_Task2Done = PlayerPrefs.GetInt(DataGlobal.g_TaskDoneCount[1]);
			m_Task2Index = PlayerPrefs.GetInt(DataGlobal.g_TaskIndex[1]);
		}
		if (!PlayerPrefs.HasKey(DataGlobal.g_TaskIndex[2]))
		{
			m_Task3Index = DataGlobal.g_TaskStartIndex[2];
			MakeTaskByType(m_Task3Tag,m_Task3Index);
		}
		else
		{
			m_Task3Done = PlayerPrefs.GetInt(DataGlobal.g_TaskDoneCount[2]);
			m_Task3Index = PlayerPrefs.GetInt(DataGlobal.g_TaskIndex[2]);
		}
		// Looked up after the chains are set up. MakeTaskByType does not use main, so the calls
		// above do not depend on it; Update and SetNewTask do.
		main = ((Main)gameObject.GetComponent("Main"));
		if (m_Audio != null)
		{
			// The clip is set only when the AudioSource field was assigned; Update calls Play on
			// it when sound is on.
			m_Audio.clip = Resources.Load("Music/ogg格式/4系统/系统/完成任务/礼花炮") as AudioClip;
		}
	}
	
	/// <summary>
	/// The targets are truncated to int when saved. This method writes all three chains together,
	/// so a chain that did not change is written again with its current values. A chain whose goal
	/// is done moves on to its next goal first, as the banner's end would, so it is not saved done.
	/// </summary>
	public virtual void SaveTaskDone (){
		// SetNewTask calls SaveTaskDone again after clearing each IsDone flag it handled, so the
		// nested call skips this branch and the recursion stops after one level.
		if (m_Task1IsDone || m_Task2IsDone || m_Task3IsDone)
		{
			SetNewTask();
		}
		// When the nested call inside SetNewTask has already run, these writes repeat the same
		// values.
		PlayerPrefs.SetInt(DataGlobal.g_TaskIndex[0],m_Task1Index);
		PlayerPrefs.SetInt(DataGlobal.g_TaskDoneCount[0],((int)(m_Task1Done)));
		PlayerPrefs.SetInt(DataGlobal.g_TaskIndex[1],m_Task2Index);
		PlayerPrefs.SetInt(DataGlobal.g_TaskDoneCount[1],((int)(m_Task2Done)));
		PlayerPrefs.SetInt(DataGlobal.g_TaskIndex[2],m_Task3Index);
		PlayerPrefs.SetInt(DataGlobal.g_TaskDoneCount[2],((int)(m_Task3Done)));
	}
	
	/// <summary>
	/// The index -2 is the value SetNewTask stores when a chain runs past its last goal. It returns
	/// fixed text in the player's language instead of indexing the description table. Any other
	/// index must be inside the table returned by GetTaskDescription.
	/// </summary>
	public virtual string GetDesByIndex (int index){
		string result;
		if (index == -2)
		{
			// Any language value other than E_LanguageCN gets the English text.
			result = GameGlobal.g_statistics.m_Language == (int)Language.E_LanguageCN ? "没有新的任务" : "No new task";
		}
		else
		{
			string[] temp = DataGlobal.GetTaskDescription();
			result = temp[index];
		}
		return result;
	}
	
	/// <summary>
	/// Tag 11 maps to the first chain's index, 12 to the second, and any other value, not just 13,
	/// to the third.
	/// </summary>
	public virtual int GetIndexByType (int type){
		return ((((type == m_Task1Tag))) ? (m_Task1Index) : ((((((type == m_Task2Tag))) ? (m_Task2Index) : (m_Task3Index)))));
	}
	
	/// <summary>
	/// Progress toward the goal at an absolute index, mostly as count divided by target. Cases 0 to
	/// 29 divide by the first chain's target, 30 to 59 by the second's, and cases from 60 use live
	/// scene or statistics values with fixed divisors. The case numbers match the goal offsets in
	/// MakeTaskByType and CheckTaskByType. The result is not clamped, and an index with no case,
	/// such as -2, returns 0.
	/// </summary>
	public virtual float GetRatioByIndex (int index){
		float ratio = 0f;
		int count = 0;
		int killCount = 0;
		int i = 0;
		switch (index)
		{
			case 0:
			{
				// Counter goals: MakeTaskByType zeroed the counter and set a fixed target, so the
				// ratio is plain count over target. Example: target 5 with GoldRetaliationCount 2
				// gives 0.4.
				ratio = (((float)(GameGlobal.g_statistics.m_GoldRetaliationCount)) / m_Task1Done);
				break;
			}
			
			case 1:
			{
				ratio = (((float)(GameGlobal.g_statistics.m_PositiveRetaliationCount)) / m_Task1Done);
				break;
			}
			
			case 2:
			{
				ratio = (((float)(GameGlobal.g_statistics.m_GoldRetaliationCount)) / m_Task1Done);
				break;
			}
			
			case 3:
			{
				ratio = (((float)(GameGlobal.g_statistics.m_PositiveRetaliationCount)) / m_Task1Done);
				break;
			}
			
			case 4:
			{
				ratio = (((float)(GameGlobal.g_statistics.m_GoldRetaliationCount)) / m_Task1Done);
				break;
			}
			
			case 5:
			{
				// Delta goals: the target is the gold at build time plus 100, so target minus
				// current gold is what remains, and 100 minus that is the progress. Example: gold
				// 250 when built gives target 350; with gold 300 now, (100 - 50) / 100 = 0.5. Gold
				// below the starting amount gives a negative ratio.
				ratio = ((100 - (m_Task1Done - GameGlobal.g_statistics.m_GoldCount))) / 100f;
				break;
			}
			
			case 6:
			{
				ratio = (((float)(GameGlobal.g_statistics.m_PositiveRetaliationCount)) / m_Task1Done);
				break;
			}
			
			case 7:
			{
				ratio = (((float)(GameGlobal.g_statistics.m_GoldRetaliationCount)) / m_Task1Done);
				break;
			}
			
			case 8:
			{
				ratio = (((float)(GameGlobal.g_statistics.m_PositiveRetaliationCount)) / m_Task1Done);
				break;
			}
			
			case 9:
			{
				ratio = (((float)(GameGlobal.g_statistics.m_GoldRetaliationCount)) / m_Task1Done);
				break;
			}
			
			case 10:
			{
				ratio = ((200 - (m_Task1Done - GameGlobal.g_statistics.m_GoldCount))) / 200f;
				break;
			}
			
			case 11:
			{
				ratio = ((300 - (m_Task1Done - GameGlobal.g_statistics.m_GoldCount))) / 300f;
				break;
			}
			
			case 12:
			{
				ratio = (((float)(GameGlobal.g_statistics.m_PositiveRetaliationCount)) / m_Task1Done);
				break;
			}
			
			case 13:
			{
				ratio = ((400 - (m_Task1Done - GameGlobal.g_statistics.m_GoldCount))) / 400f;
				break;
			}
			
			case 14:
			{
				ratio = ((500 - (m_Task1Done - GameGlobal.g_statistics.m_GoldCount))) / 500f;
				break;
			}
			
			case 15:
			{
				ratio = ((1000 - (m_Task1Done - GameGlobal.g_statistics.m_GoldCount))) / 1000f;
				break;
			}
			
			case 16:
			{
				ratio = (((float)(GameGlobal.g_statistics.m_OneFortGoldCount)) / m_Task1Done);
				break;
			}
			
			case 17:
			{
				ratio = (((float)(GameGlobal.g_statistics.m_GoldRetaliationCount)) / m_Task1Done);
				break;
			}
			
			case 18:
			{
				ratio = (((float)(GameGlobal.g_statistics.m_PositiveRetaliationCount)) / m_Task1Done);
				break;
			}
			
			// Cases 19 and 20 share the per-fort gold counter, whose targets MakeTaskByType sets
			// to 100 and 200.
			case 19:
			case 20:
			{
				ratio = (((float)(GameGlobal.g_statistics.m_OneFortGoldCount)) / m_Task1Done);
				break;
			}
			
			case 21:
			case 22:
			case 23:
			case 24:
			case 25:
			{
				ratio = (((float)(GameGlobal.g_statistics.m_GoldRetaliationCount)) / m_Task1Done);
				break;
			}
			
			case 26:
			{
				// Same delta rule with a margin of 10000, matching the +10000 target built for
				// this goal.
				ratio = ((10000 - (m_Task1Done - GameGlobal.g_statistics.m_GoldCount))) / 10000f;
				break;
			}
			
			case 27:
			case 28:
			case 29:
			{
				ratio = (((float)(GameGlobal.g_statistics.m_PositiveRetaliationCount)) / m_Task1Done);
				break;
			}
			
			case 30:
			case 31:
			case 32:
			case 33:
			{
				// From case 30 the divisor is the second chain's target, so these counter goals
				// read m_Task2Done.
				ratio = (((float)(GameGlobal.g_statistics.m_FortNotHitCount)) / m_Task2Done);
				break;
			}
			
			case 34:
			{
				{
					i = 0;
					while (i < GameGlobal.g_statistics.m_KillCount.Count)
					{
						// Sums every kill counter in m_KillCount; the other all-kills cases repeat
						// this loop.
						killCount = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[i]);
						count += killCount;
						i++;
					}
				}
				// Kill delta with margin 100: the target is the kill total at build time plus 100.
				// Example: 40 kills when built gives target 140; with 90 kills now, (100 - 50) /
				// 100 = 0.5.
				ratio = ((100 - (m_Task2Done - count))) / 100f;
				break;
			}
			
			case 35:
			case 36:
			{
				ratio = (((float)(GameGlobal.g_statistics.m_FortNotHitCount)) / m_Task2Done);
				break;
			}
			
			case 37:
			{
				for (i = 0; i < GameGlobal.g_statistics.m_KillCount.Count; i++)
				{
					killCount = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[i]);
					count += killCount;
				}
				ratio = ((1000 - (m_Task2Done - count))) / 1000f;
				break;
			}
			
			case 38:
			case 39:
			case 40:
			{
				ratio = (((float)(GameGlobal.g_statistics.m_FortNotHitCount)) / m_Task2Done);
				break;
			}
			
			case 41:
			{
				for (i = 0; i < GameGlobal.g_statistics.m_KillCount.Count; i++)
				{
					killCount = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[i]);
					count += killCount;
				}
				ratio = ((2000 - (m_Task2Done - count))) / 2000f;
				break;
			}
			
			case 42:
			{
				for (i = 0; i < GameGlobal.g_statistics.m_KillCount.Count; i++)
				{
					killCount = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[i]);
					count += killCount;
				}
				ratio = ((3000 - (m_Task2Done - count))) / 3000f;
				break;
			}
			
			case 43:
			{
				// Single kill type: only entry 0 of m_KillCount counts, against a margin of 1000.
				// Cases 44 and 47 to 57 do the same for other entries.
				count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[0]);
				ratio = ((1000 - (m_Task2Done - count))) / 1000f;
				break;
			}
			
			case 44:
			{
				count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[1]);
				ratio = ((1000 - (m_Task2Done - count))) / 1000f;
				break;
			}
			
			case 45:
			{
				for (i = 0; i < GameGlobal.g_statistics.m_KillCount.Count; i++)
				{
					killCount = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[i]);
					count += killCount;
				}
				ratio = ((4000 - (m_Task2Done - count))) / 4000f;
				break;
			}
			
			case 46:
			{
				for (i = 0; i < GameGlobal.g_statistics.m_KillCount.Count; i++)
				{
					killCount = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[i]);
					count += killCount;
				}
				ratio = ((5000 - (m_Task2Done - count))) / 5000f;
				break;
			}
			
			case 47:
			{
				count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[2]);
				ratio = ((1000 - (m_Task2Done - count))) / 1000f;
				break;
			}
			
			case 48:
			{
				count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[3]);
				ratio = ((1000 - (m_Task2Done - count))) / 1000f;
				break;
			}
			
			case 49:
			{
				count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[4]);
				ratio = ((1000 - (m_Task2Done - count))) / 1000f;
				break;
			}
			
			case 50:
			{
				count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[5]);
				ratio = ((1000 - (m_Task2Done - count))) / 1000f;
				break;
			}
			
			case 51:
			{
				count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[6]);
				ratio = ((1000 - (m_Task2Done - count))) / 1000f;
				break;
			}
			
			case 52:
			{
				count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[7]);
				ratio = ((1000 - (m_Task2Done - count))) / 1000f;
				break;
			}
			
			case 53:
			{
				for (i = 0; i < GameGlobal.g_statistics.m_KillCount.Count; i++)
				{
					killCount = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[i]);
					count += killCount;
				}
				ratio = ((10000 - (m_Task2Done - count))) / 10000f;
				break;
			}
			
			case 54:
			{
				count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[8]);
				ratio = ((1000 - (m_Task2Done - count))) / 1000f;
				break;
			}
			
			case 55:
			{
				count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[9]);
				ratio = ((1000 - (m_Task2Done - count))) / 1000f;
				break;
			}
			
			case 56:
			{
				count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[10]);
				ratio = ((1000 - (m_Task2Done - count))) / 1000f;
				break;
			}
			
			case 57:
			{
				count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[11]);
				ratio = ((1000 - (m_Task2Done - count))) / 1000f;
				break;
			}
			
			case 58:
			{
				// Reads entry 7 of m_FortCount, the same entry the matching goals in
				// MakeTaskByType and CheckTaskByType sample.
				count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_FortCount[7]);
				ratio = ((100 - (m_Task2Done - count))) / 100f;
				break;
			}
			
			case 59:
			{
				count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_FortCount[7]);
				ratio = ((1000 - (m_Task2Done - count))) / 1000f;
				break;
			}
			
			case 60:
			case 61:
			case 62:
			case 63:
			case 64:
			case 65:
			case 66:
			case 67:
			case 68:
			case 69:
			{
				// These goals report 0 whatever the statistics hold.
				ratio = 0f;
				break;
			}
			
			case 70:
			{
				// Compares the scene's zombie mine count with 5, the threshold CheckTaskByType
				// uses for this goal; 3 mines give 0.6.
				ratio = MineManager.g_mineScene.zombieMineCount / 5f;
				break;
			}
			
			case 71:
			{
				// Counts how many of the first four m_MisuseTool entries are above zero, so
				// progress moves in quarters: two kinds used give 2 / 4 = 0.5. MakeTaskByType
				// zeroes these entries when the goal is built, and CheckTaskByType finishes it
				// when all four are above zero.
				int count1 = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_MisuseTool[0]);
				int count2 = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_MisuseTool[1]);
				int count3 = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_MisuseTool[2]);
				int count4 = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_MisuseTool[3]);
				if (count1 > 0)
				{
					count++;
				}
				if (count2 > 0)
				{
					count++;
				}
				if (count3 > 0)
				{
					count++;
				}
				if (count4 > 0)
				{
					count++;
				}
				// Logs the four entries and the resulting count each time this case runs.
				Debug.Log("count1 = " + count1 + " count2 = " + count2 + " count3 = " + count3 + " count4 = " + count4 + " count = " + count);
				ratio = (float)count / 4f;
				break;
			}
			
			case 72:
			case 73:
			case 74:
			case 75:
			case 76:
			case 77:
			case 78:
			case 79:
			case 80:
			case 81:
			{
				ratio = 0f;
				break;
			}
			
			case 82:
			{
				// Adds the scene's zombie count and m_DevlsPotCount and divides by a divisor
				// chosen by scene rank: 10, 15, 20 or 25 for ranks 1 to 4. Example: rank 2 with 6
				// + 3 gives 9 / 15 = 0.6. Any other rank leaves the ratio at 0.
				count = MineManager.g_mineScene.zombieCount + GameGlobal.g_statistics.m_DevlsPotCount;
				if (MineManager.g_mineScene.rank == 1)
				{
					ratio = ((float)count / 10f);
				}
				else
				{
					if (MineManager.g_mineScene.rank == 2)
					{
						ratio = ((float)count / 15f);
					}
					else
					{
						if (MineManager.g_mineScene.rank == 3)
						{
							ratio = ((float)count / 20f);
						}
						else
						{
							if (MineManager.g_mineScene.rank == 4)
							{
								ratio = ((float)count / 25f);
							}
						}
					}
				}
				break;
			}
			
			case 83:
			case 84:
			case 85:
			case 86:
			{
				ratio = 0f;
				break;
			}
			
			case 87:
			{
				// Divides the zombie mine count by 20 (4 * 5), the exact count CheckTaskByType
				// requires for this goal; 10 mines give 0.5.
				ratio = (float)(MineManager.g_mineScene.zombieMineCount) / (4 * 5);
				break;
			}
			
			case 88:
			{
				ratio = 0f;
				break;
			}
			
			case 89:
			{
				// For tool kinds 1 to 4 (entries i + 1, so entry 0 is skipped) adds the held count
				// plus bought minus used, then divides by 396 (33 * 4 * 3), the exact total
				// CheckTaskByType requires. Example: a total of 99 gives 0.25.
				UnityScript.Lang.Array toolCount = GameGlobal.g_statistics.m_ToolCount;
				UnityScript.Lang.Array buy = GameGlobal.g_statistics.m_BuyTool1Count;
				UnityScript.Lang.Array use = GameGlobal.g_statistics.m_UseTool1Count;
				int allToolCount = 0;
				int countBuy = 0;
				int countUse = 0;
				for (i = 0; i < 4; i++)
				{
					allToolCount = RuntimeServices.UnboxInt32(toolCount[i+1]);
					countBuy = RuntimeServices.UnboxInt32(buy[i+1]);
					countUse = RuntimeServices.UnboxInt32(use[i+1]);
					count = count+allToolCount+countBuy-countUse;
				}
				ratio = (float)count/(33*4*3);
				break;
			}
		}
		return ratio;
	}
	
	/// <summary>
	/// Read-and-clear: returns true once after a chain's goal completes and clears the flag, so a
	/// second call returns false until the next completion. A tag other than 11 or 12 reads the
	/// third chain.
	/// </summary>
	public virtual bool GetNewTaskBooleanByType (int type){
		bool result;
		if (type == m_Task1Tag)
		{
			if (m_Task1New)
			{
				m_Task1New = false;
				result = true;
			}
			else
			{
				result = m_Task1New;
			}
		}
		else
		{
			if (type == m_Task2Tag)
			{
				if (m_Task2New)
				{
					m_Task2New = false;
					result = true;
				}
				else
				{
					result = m_Task2New;
				}
			}
			else
			{
				if (m_Task3New)
				{
					m_Task3New = false;
					result = true;
				}
				else
				{
					result = m_Task3New;
				}
			}
		}
		return result;
	}
	
	/// <summary>
	/// Builds the goal at an absolute index for one chain: sets the chain's target, sometimes
	/// zeroing a statistics counter first, then saves the index and truncated target to PlayerPrefs
	/// and clears the chain's Finish flag. The goal is picked by index minus the chain's start
	/// index from DataGlobal.g_TaskStartIndex, and each offset has a counterpart in CheckTaskByType
	/// that reads the same statistic. An offset outside 0 to 29 keeps the previous target but still
	/// saves it with the new index. A tag that is none of the three changes nothing.
	/// </summary>
	public virtual void MakeTaskByType (int type, int index){
		int count = 0;
		int killCount = 0;
		int i = 0;
		int start = 0;
		if (type == CheckTask.m_Task1Tag)
		{
			start = DataGlobal.g_TaskStartIndex[0];
			if (index == start)
			{
				// Counter goal: zeroing the counter makes the target of 3 mean three more from
				// now.
				GameGlobal.g_statistics.m_GoldRetaliationCount = 0;
				m_Task1Done = 3;
			}
			else
			{
				if (index == (start + 1))
				{
					GameGlobal.g_statistics.m_PositiveRetaliationCount = 0;
					m_Task1Done = 3;
				}
				else
				{
					if (index == (start + 2))
					{
						GameGlobal.g_statistics.m_GoldRetaliationCount = 0;
						m_Task1Done = 5;
					}
					else
					{
						if (index == (start + 3))
						{
							GameGlobal.g_statistics.m_PositiveRetaliationCount = 0;
							m_Task1Done = 5;
						}
						else
						{
							if (index == (start + 4))
							{
								GameGlobal.g_statistics.m_GoldRetaliationCount = 0;
								m_Task1Done = 10;
							}
							else
							{
								if (index == (start + 5))
								{
									// Delta goal: the gold counter is not zeroed; the target is
									// the current gold plus 100, so the goal needs 100 more gold.
									// Example: gold 420 gives target 520.
									m_Task1Done = GameGlobal.g_statistics.m_GoldCount + 100;
								}
								else
								{
									if (index == (start + 6))
									{
										GameGlobal.g_statistics.m_PositiveRetaliationCount = 0;
										m_Task1Done = 10;
									}
									else
									{
										if (index == (start + 7))
										{
											GameGlobal.g_statistics.m_GoldRetaliationCount = 0;
											m_Task1Done = 15;
										}
										else
										{
											if (index == (start + 8))
											{
												GameGlobal.g_statistics.m_PositiveRetaliationCount = 0;
												m_Task1Done = 15;
											}
											else
											{
												if (index == (start + 9))
												{
													GameGlobal.g_statistics.m_GoldRetaliationCount = 0;
													m_Task1Done = 20;
												}
												else
												{
													if (index == (start + 10))
													{
														m_Task1Done = GameGlobal.g_statistics.m_GoldCount + 200;
													}
													else
													{
														if (index == (start + 11))
														{
															m_Task1Done = GameGlobal.g_statistics.m_GoldCount + 300;
														}
														else
														{
															if (index == (start + 12))
															{
																GameGlobal.g_statistics.m_PositiveRetaliationCount = 0;
																m_Task1Done = 20;
															}
															else
															{
																if (index == (start + 13))
																{
																	m_Task1Done = GameGlobal.g_statistics.m_GoldCount + 400;
																}
																else
																{
																	if (index == (start + 14))
																	{
																		m_Task1Done = GameGlobal.g_statistics.m_GoldCount + 500;
																	}
																	else
																	{
																		if (index == (start + 15))
																		{
																			m_Task1Done = GameGlobal.g_statistics.m_GoldCount + 1000;
																		}
																		else
																		{
																			if (index == (start + 16))
																			{
																				// Zeroes the per-fort gold counter so 50 is counted
																				// from now; offsets 19 and 20 reuse this counter
																				// with 100 and 200.
																				GameGlobal.g_statistics.m_OneFortGoldCount = 0;
																				m_Task1Done = 50;
																			}
																			else
																			{
																				if (index == (start + 17))
																				{
																					GameGlobal.g_statistics.m_GoldRetaliationCount = 0;
																					m_Task1Done = 20;
																				}
																				else
																				{
																					if (index == (start + 18))
																					{
																						GameGlobal.g_statistics.m_PositiveRetaliationCount = 0;
																						m_Task1Done = 25;
																					}
																					else
																					{
																						if (index == (start + 19))
																						{
																							GameGlobal.g_statistics.m_OneFortGoldCount = 0;
																							m_Task1Done = 100;
																						}
																						else
																						{
																							if (index == (start + 20))
																							{
																								GameGlobal.g_statistics.m_OneFortGoldCount = 0;
																								m_Task1Done = 200;
																							}
																							else
																							{
																								if (index == (start + 21))
																								{
																									GameGlobal.g_statistics.m_GoldRetaliationCount = 0;
																									m_Task1Done = 30;
																								}
																								else
																								{
																									if (index == (start + 22))
																									{
																										GameGlobal.g_statistics.m_GoldRetaliationCount = 0;
																										m_Task1Done = 35;
																									}
																									else
																									{
																										if (index == (start + 23))
																										{
																											GameGlobal.g_statistics.m_GoldRetaliationCount = 0;
																											m_Task1Done = 40;
																										}
																										else
																										{
																											if (index == (start + 24))
																											{
																												GameGlobal.g_statistics.m_GoldRetaliationCount = 0;
																												m_Task1Done = 45;
																											}
																											else
																											{
																												if (index == (start + 25))
																												{
																													GameGlobal.g_statistics.m_GoldRetaliationCount = 0;
																													m_Task1Done = 50;
																												}
																												else
																												{
																													if (index == (start + 26))
																													{
																														m_Task1Done = GameGlobal.g_statistics.m_GoldCount + 10000;
																													}
																													else
																													{
																														if (index == (start + 27))
																														{
																															GameGlobal.g_statistics.m_PositiveRetaliationCount = 0;
																															m_Task1Done = 30;
																														}
																														else
																														{
																															if (index == (start + 28))
																															{
																																GameGlobal.g_statistics.m_PositiveRetaliationCount = 0;
																																m_Task1Done = 35;
																															}
																															else
																															{
																																if (index == (start + 29))
																																{
																																	GameGlobal.g_statistics.m_PositiveRetaliationCount = 0;
																																	m_Task1Done = 40;
																																}
																															}
																														}
																													}
																												}
																											}
																										}
																									}
																								}
																							}
																						}
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			// Saved here rather than left to SaveTaskDone, so the first-run branch in Awake
			// persists the new goal at once. The target is cast to int, which is exact for these
			// whole-number targets.
			PlayerPrefs.SetInt(DataGlobal.g_TaskIndex[0],index);
			PlayerPrefs.SetInt(DataGlobal.g_TaskDoneCount[0],((int)(m_Task1Done)));
			// Clears a finish that may still be set from the previous goal.
			m_Task1Finish = false;
		}
		else
		{
			if (type == CheckTask.m_Task2Tag)
			{
				start = DataGlobal.g_TaskStartIndex[1];
				if (index == start)
				{
					GameGlobal.g_statistics.m_FortNotHitCount = 0;
					m_Task2Done = 3;
				}
				else
				{
					if (index == (start + 1))
					{
						GameGlobal.g_statistics.m_FortNotHitCount = 0;
						m_Task2Done = 5;
					}
					else
					{
						if (index == (start + 2))
						{
							GameGlobal.g_statistics.m_FortNotHitCount = 0;
							m_Task2Done = 10;
						}
						else
						{
							if (index == (start + 3))
							{
								GameGlobal.g_statistics.m_FortNotHitCount = 0;
								m_Task2Done = 15;
							}
							else
							{
								if (index == (start + 4))
								{
									// Sums all kill counters and sets the target 100 above the
									// sum, so the goal needs 100 more kills of any type. Example:
									// 350 total kills gives target 450.
									for (i = 0; i < GameGlobal.g_statistics.m_KillCount.Count; i++)
									{
										killCount = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[i]);
										count += killCount;
									}
									m_Task2Done = count + 100;
								}
								else
								{
									if (index == (start + 5))
									{
										GameGlobal.g_statistics.m_FortNotHitCount = 0;
										m_Task2Done = 20;
									}
									else
									{
										if (index == (start + 6))
										{
											GameGlobal.g_statistics.m_FortNotHitCount = 0;
											m_Task2Done = 30;
										}
										else
										{
											if (index == (start + 7))
											{
												for (i = 0; i < GameGlobal.g_statistics.m_KillCount.Count; i++)
												{
													killCount = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[i]);
													count += killCount;
												}
												m_Task2Done = count + 1000;
											}
											else
											{
												if (index == (start + 8))
												{
													GameGlobal.g_statistics.m_FortNotHitCount = 0;
													m_Task2Done = 40;
												}
												else
												{
													if (index == (start + 9))
													{
														GameGlobal.g_statistics.m_FortNotHitCount = 0;
														m_Task2Done = 50;
													}
													else
													{
														if (index == (start + 10))
														{
															GameGlobal.g_statistics.m_FortNotHitCount = 0;
															m_Task2Done = 100;
														}
														else
														{
															if (index == (start + 11))
															{
																for (i = 0; i < GameGlobal.g_statistics.m_KillCount.Count; i++)
																{
																	killCount = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[i]);
																	count += killCount;
																}
																m_Task2Done = count + 2000;
															}
															else
															{
																if (index == (start + 12))
																{
																	for (i = 0; i < GameGlobal.g_statistics.m_KillCount.Count; i++)
																	{
																		killCount = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[i]);
																		count += killCount;
																	}
																	m_Task2Done = count + 3000;
																}
																else
																{
																	if (index == (start + 13))
																	{
																		// Single kill type: the target is kill entry 0 plus
																		// 1000, and CheckTaskByType reads back the same
																		// entry.
																		count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[0]);
																		m_Task2Done = count + 1000;
																	}
																	else
																	{
																		if (index == (start + 14))
																		{
																			count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[1]);
																			m_Task2Done = count + 1000;
																		}
																		else
																		{
																			if (index == (start + 15))
																			{
																				for (i = 0; i < GameGlobal.g_statistics.m_KillCount.Count; i++)
																				{
																					killCount = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[i]);
																					count += killCount;
																				}
																				m_Task2Done = count + 4000;
																			}
																			else
																			{
																				if (index == (start + 16))
																				{
																					for (i = 0; i < GameGlobal.g_statistics.m_KillCount.Count; i++)
																					{
																						killCount = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[i]);
																						count += killCount;
																					}
																					m_Task2Done = count + 5000;
																				}
																				else
																				{
																					if (index == (start + 17))
																					{
																						count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[2]);
																						m_Task2Done = count + 1000;
																					}
																					else
																					{
																						if (index == (start + 18))
																						{
																							count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[3]);
																							m_Task2Done = count + 1000;
																						}
																						else
																						{
																							if (index == (start + 19))
																							{
																								count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[4]);
																								m_Task2Done = count + 1000;
																							}
																							else
																							{
																								if (index == (start + 20))
																								{
																									count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[5]);
																									m_Task2Done = count + 1000;
																								}
																								else
																								{
																									if (index == (start + 21))
																									{
																										count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[6]);
																										m_Task2Done = count + 1000;
																									}
																									else
																									{
																										if (index == (start + 22))
																										{
																											count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[7]);
																											m_Task2Done = count + 1000;
																										}
																										else
																										{
																											if (index == (start + 23))
																											{
																												for (i = 0; i < GameGlobal.g_statistics.m_KillCount.Count; i++)
																												{
																													killCount = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[i]);
																													count += killCount;
																												}
																												m_Task2Done = count + 10000;
																											}
																											else
																											{
																												if (index == (start + 24))
																												{
																													count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[8]);
																													m_Task2Done = count + 1000;
																												}
																												else
																												{
																													if (index == (start + 25))
																													{
																														count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[9]);
																														m_Task2Done = count + 1000;
																													}
																													else
																													{
																														if (index == (start + 26))
																														{
																															count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[10]);
																															m_Task2Done = count + 1000;
																														}
																														else
																														{
																															if (index == (start + 27))
																															{
																																count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[11]);
																																m_Task2Done = count + 1000;
																															}
																															else
																															{
																																if (index == (start + 28))
																																{
																																	// Entry 7 of m_FortCount plus 100; offset 29 uses
																																	// the same entry with 1000.
																																	count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_FortCount[7]);
																																	m_Task2Done = count + 100;
																																}
																																else
																																{
																																	if (index == (start + 29))
																																	{
																																		count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_FortCount[7]);
																																		m_Task2Done = count + 1000;
																																	}
																																}
																															}
																														}
																													}
																												}
																											}
																										}
																									}
																								}
																							}
																						}
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
				PlayerPrefs.SetInt(DataGlobal.g_TaskIndex[1],index);
				PlayerPrefs.SetInt(DataGlobal.g_TaskDoneCount[1],((int)(m_Task2Done)));
				m_Task2Finish = false;
			}
			else
			{
				if (type == CheckTask.m_Task3Tag)
				{
					start = DataGlobal.g_TaskStartIndex[2];
					if (index == start)
					{
						// Most goals in the third chain need one more occurrence of a cumulative
						// count: the target is the current value plus 1. Example: m_EnterCount 7
						// gives target 8, met when the count reaches 8.
						m_Task3Done = GameGlobal.g_statistics.m_EnterCount + 1;
					}
					else
					{
						if (index == (start + 1))
						{
							count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_FortCount[0]);
							m_Task3Done = count + 1;
						}
						else
						{
							if (index == (start + 2))
							{
								count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_FortCount[4]);
								m_Task3Done = count + 1;
							}
							else
							{
								if (index == (start + 3))
								{
									count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_FortCount[6]);
									m_Task3Done = count + 1;
								}
								else
								{
									if (index == (start + 4))
									{
										// Sums every entry of m_CatchCount; the target is one
										// above the total, so any single further catch completes
										// the goal.
										for (i = 0; i < GameGlobal.g_statistics.m_CatchCount.Count; i++)
										{
											killCount = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_CatchCount[i]);
											count += killCount;
										}
										m_Task3Done = count + 1;
									}
									else
									{
										if (index == (start + 5))
										{
											m_Task3Done = GameGlobal.g_statistics.m_EnterPotCount + 1;
										}
										else
										{
											if (index == (start + 6))
											{
												m_Task3Done = GameGlobal.g_statistics.m_MinerCount + 1;
											}
											else
											{
												if (index == (start + 7))
												{
													count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_FortCount[7]);
													m_Task3Done = count + 1;
												}
												else
												{
													if (index == (start + 8))
													{
														// Sums every entry of m_ToolCount, entry 0 included,
														// whereas the offset 29 check reads entries 1 to 4
														// only.
														for (i = 0; i < GameGlobal.g_statistics.m_ToolCount.Count; i++)
														{
															killCount = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_ToolCount[i]);
															count += killCount;
														}
														m_Task3Done = count + 1;
													}
													else
													{
														if (index == (start + 9))
														{
															count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_MisuseTool[1]);
															m_Task3Done = count + 1;
														}
														else
														{
															if (index == (start + 10))
															{
																// A target of 10000000 pairs with a direct check in
																// CheckTaskByType that leaves count at 0, so the
																// final count >= target comparison stays false and
																// the direct check alone sets the finish flag.
																m_Task3Done = 10000000;
															}
															else
															{
																if (index == (start + 11))
																{
																	// Zeroes every misuse entry so the goal counts tool
																	// kinds misused from now; CheckTaskByType then needs
																	// entries 0 to 3 all above zero.
																	for (i = 0; i < GameGlobal.g_statistics.m_MisuseTool.Count; i++)
																	{
																		GameGlobal.g_statistics.m_MisuseTool[i] = 0;
																	}
																	m_Task3Done = 10000000;
																}
																else
																{
																	if (index == (start + 12))
																	{
																		for (i = 0; i < GameGlobal.g_statistics.m_BurnCount.Count; i++)
																		{
																			killCount = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_BurnCount[i]);
																			count += killCount;
																		}
																		m_Task3Done = count + 1;
																	}
																	else
																	{
																		if (index == (start + 13))
																		{
																			m_Task3Done = GameGlobal.g_statistics.m_EnterShopCount + 1;
																		}
																		else
																		{
																			if (index == (start + 14))
																			{
																				count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_BuyTool1Count[1]);
																				m_Task3Done = count + 1;
																			}
																			else
																			{
																				if (index == (start + 15))
																				{
																					count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_UseTool1Count[1]);
																					m_Task3Done = count + 1;
																				}
																				else
																				{
																					if (index == (start + 16))
																					{
																						count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_BuyTool1Count[2]);
																						m_Task3Done = count + 1;
																					}
																					else
																					{
																						if (index == (start + 17))
																						{
																							count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_UseTool1Count[2]);
																							m_Task3Done = count + 1;
																						}
																						else
																						{
																							if (index == (start + 18))
																							{
																								count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_BuyTool1Count[3]);
																								m_Task3Done = count + 1;
																							}
																							else
																							{
																								if (index == (start + 19))
																								{
																									count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_UseTool1Count[3]);
																									m_Task3Done = count + 1;
																								}
																								else
																								{
																									if (index == (start + 20))
																									{
																										count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_BuyTool1Count[4]);
																										m_Task3Done = count + 1;
																									}
																									else
																									{
																										if (index == (start + 21))
																										{
																											count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_UseTool1Count[4]);
																											m_Task3Done = count + 1;
																										}
																										else
																										{
																											if (index == (start + 22))
																											{
																												m_Task3Done = 10000000;
																											}
																											else
																											{
																												if (index == (start + 23))
																												{
																													for (i = 0; i < GameGlobal.g_statistics.m_ShotCount.Count; i++)
																													{
																														killCount = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_ShotCount[i]);
																														count += killCount;
																													}
																													m_Task3Done = count + 1;
																												}
																												else
																												{
																													if (index == (start + 24))
																													{
																														m_Task3Done = 10000000;
																													}
																													else
																													{
																														if (index == (start + 25))
																														{
																															m_Task3Done = 10000000;
																														}
																														else
																														{
																															if (index == (start + 26))
																															{
																																m_Task3Done = 10000000;
																															}
																															else
																															{
																																if (index == (start + 27))
																																{
																																}
																																else
																																{
																																	if (index == (start + 28))
																																	{
																																		m_Task3Done = 10000000;
																																	}
																																	else
																																	{
																																		if (index == (start + 29))
																																		{
																																			m_Task3Done = 10000000;
																																		}
																																	}
																																}
																															}
																														}
																													}
																												}
																											}
																										}
																									}
																								}
																							}
																						}
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
					PlayerPrefs.SetInt(DataGlobal.g_TaskIndex[2],index);
					PlayerPrefs.SetInt(DataGlobal.g_TaskDoneCount[2],((int)(m_Task3Done)));
					m_Task3Finish = false;
				}
			}
		}
	}
	
	/// <summary>
	/// Sets the chain's Finish flag when its current goal is met and never clears it. For the goal
	/// at index minus the chain's start index it reads the statistic MakeTaskByType sampled and
	/// compares it with the target using &gt;=. Some third-chain goals instead set the flag
	/// directly from scene state, leaving count at 0. An offset with no branch also leaves count at
	/// 0, which meets the target only when the target is 0 or less. Update calls this each frame
	/// for all three chains.
	/// </summary>
	public virtual void CheckTaskByType (int type, int index){
		int killCount = 0;
		int start = 0;
		int count = 0;
		int i = 0;
		if (type == CheckTask.m_Task1Tag)
		{
			start = DataGlobal.g_TaskStartIndex[0];
			if (index == start)
			{
				// Counter goals read the counter MakeTaskByType zeroed; with target 3, the third
				// gold retaliation finishes the goal.
				count = GameGlobal.g_statistics.m_GoldRetaliationCount;
			}
			else
			{
				if (index == (start + 1))
				{
					count = GameGlobal.g_statistics.m_PositiveRetaliationCount;
				}
				else
				{
					if (index == (start + 2))
					{
						count = GameGlobal.g_statistics.m_GoldRetaliationCount;
					}
					else
					{
						if (index == (start + 3))
						{
							count = GameGlobal.g_statistics.m_PositiveRetaliationCount;
						}
						else
						{
							if (index == (start + 4))
							{
								count = GameGlobal.g_statistics.m_GoldRetaliationCount;
							}
							else
							{
								if (index == (start + 5))
								{
									// Delta goals compare absolute gold with the built target.
									// Example: target 520 is met once m_GoldCount reaches 520.
									count = GameGlobal.g_statistics.m_GoldCount;
								}
								else
								{
									if (index == (start + 6))
									{
										count = GameGlobal.g_statistics.m_PositiveRetaliationCount;
									}
									else
									{
										if (index == (start + 7))
										{
											count = GameGlobal.g_statistics.m_GoldRetaliationCount;
										}
										else
										{
											if (index == (start + 8))
											{
												count = GameGlobal.g_statistics.m_PositiveRetaliationCount;
											}
											else
											{
												if (index == (start + 9))
												{
													count = GameGlobal.g_statistics.m_GoldRetaliationCount;
												}
												else
												{
													if (index == (start + 10))
													{
														count = GameGlobal.g_statistics.m_GoldCount;
													}
													else
													{
														if (index == (start + 11))
														{
															count = GameGlobal.g_statistics.m_GoldCount;
														}
														else
														{
															if (index == (start + 12))
															{
																count = GameGlobal.g_statistics.m_PositiveRetaliationCount;
															}
															else
															{
																if (index == (start + 13))
																{
																	count = GameGlobal.g_statistics.m_GoldCount;
																}
																else
																{
																	if (index == (start + 14))
																	{
																		count = GameGlobal.g_statistics.m_GoldCount;
																	}
																	else
																	{
																		if (index == (start + 15))
																		{
																			count = GameGlobal.g_statistics.m_GoldCount;
																		}
																		else
																		{
																			if (index == (start + 16))
																			{
																				count = GameGlobal.g_statistics.m_OneFortGoldCount;
																			}
																			else
																			{
																				if (index == (start + 17))
																				{
																					count = GameGlobal.g_statistics.m_GoldRetaliationCount;
																				}
																				else
																				{
																					if (index == (start + 18))
																					{
																						count = GameGlobal.g_statistics.m_PositiveRetaliationCount;
																					}
																					else
																					{
																						if (index == (start + 19))
																						{
																							count = GameGlobal.g_statistics.m_OneFortGoldCount;
																						}
																						else
																						{
																							if (index == (start + 20))
																							{
																								count = GameGlobal.g_statistics.m_OneFortGoldCount;
																							}
																							else
																							{
																								if (index == (start + 21))
																								{
																									count = GameGlobal.g_statistics.m_GoldRetaliationCount;
																								}
																								else
																								{
																									if (index == (start + 22))
																									{
																										count = GameGlobal.g_statistics.m_GoldRetaliationCount;
																									}
																									else
																									{
																										if (index == (start + 23))
																										{
																											count = GameGlobal.g_statistics.m_GoldRetaliationCount;
																										}
																										else
																										{
																											if (index == (start + 24))
																											{
																												count = GameGlobal.g_statistics.m_GoldRetaliationCount;
																											}
																											else
																											{
																												if (index == (start + 25))
																												{
																													count = GameGlobal.g_statistics.m_GoldRetaliationCount;
																												}
																												else
																												{
																													if (index == (start + 26))
																													{
																														count = GameGlobal.g_statistics.m_GoldCount;
																													}
																													else
																													{
																														if (index == (start + 27))
																														{
																															count = GameGlobal.g_statistics.m_PositiveRetaliationCount;
																														}
																														else
																														{
																															if (index == (start + 28))
																															{
																																count = GameGlobal.g_statistics.m_PositiveRetaliationCount;
																															}
																															else
																															{
																																if (index == (start + 29))
																																{
																																	count = GameGlobal.g_statistics.m_PositiveRetaliationCount;
																																}
																															}
																														}
																													}
																												}
																											}
																										}
																									}
																								}
																							}
																						}
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			// Using >= rather than == lets a count that jumps past the target in one frame still
			// finish. Once Update has set the target to 100000 this test stays false for ordinary
			// counts until a new goal is built.
			if (count >= m_Task1Done)
			{
				m_Task1Finish = true;
			}
		}
		else
		{
			if (type == CheckTask.m_Task2Tag)
			{
				start = DataGlobal.g_TaskStartIndex[1];
				if (index == start)
				{
					count = GameGlobal.g_statistics.m_FortNotHitCount;
				}
				else
				{
					if (index == (start + 1))
					{
						count = GameGlobal.g_statistics.m_FortNotHitCount;
					}
					else
					{
						if (index == (start + 2))
						{
							count = GameGlobal.g_statistics.m_FortNotHitCount;
						}
						else
						{
							if (index == (start + 3))
							{
								count = GameGlobal.g_statistics.m_FortNotHitCount;
							}
							else
							{
								if (index == (start + 4))
								{
									// Total kills of all types, compared with the target built as
									// that total plus a margin.
									for (i = 0; i < GameGlobal.g_statistics.m_KillCount.Count; i++)
									{
										killCount = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[i]);
										count += killCount;
									}
								}
								else
								{
									if (index == (start + 5))
									{
										count = GameGlobal.g_statistics.m_FortNotHitCount;
									}
									else
									{
										if (index == (start + 6))
										{
											count = GameGlobal.g_statistics.m_FortNotHitCount;
										}
										else
										{
											if (index == (start + 7))
											{
												for (i = 0; i < GameGlobal.g_statistics.m_KillCount.Count; i++)
												{
													killCount = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[i]);
													count += killCount;
												}
											}
											else
											{
												if (index == (start + 8))
												{
													count = GameGlobal.g_statistics.m_FortNotHitCount;
												}
												else
												{
													if (index == (start + 9))
													{
														count = GameGlobal.g_statistics.m_FortNotHitCount;
													}
													else
													{
														if (index == (start + 10))
														{
															count = GameGlobal.g_statistics.m_FortNotHitCount;
														}
														else
														{
															if (index == (start + 11))
															{
																for (i = 0; i < GameGlobal.g_statistics.m_KillCount.Count; i++)
																{
																	killCount = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[i]);
																	count += killCount;
																}
															}
															else
															{
																if (index == (start + 12))
																{
																	for (i = 0; i < GameGlobal.g_statistics.m_KillCount.Count; i++)
																	{
																		killCount = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[i]);
																		count += killCount;
																	}
																}
																else
																{
																	if (index == (start + 13))
																	{
																		count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[0]);
																	}
																	else
																	{
																		if (index == (start + 14))
																		{
																			count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[1]);
																		}
																		else
																		{
																			if (index == (start + 15))
																			{
																				for (i = 0; i < GameGlobal.g_statistics.m_KillCount.Count; i++)
																				{
																					killCount = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[i]);
																					count += killCount;
																				}
																			}
																			else
																			{
																				if (index == (start + 16))
																				{
																					for (i = 0; i < GameGlobal.g_statistics.m_KillCount.Count; i++)
																					{
																						killCount = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[i]);
																						count += killCount;
																					}
																				}
																				else
																				{
																					if (index == (start + 17))
																					{
																						count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[2]);
																					}
																					else
																					{
																						if (index == (start + 18))
																						{
																							count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[3]);
																						}
																						else
																						{
																							if (index == (start + 19))
																							{
																								count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[4]);
																							}
																							else
																							{
																								if (index == (start + 20))
																								{
																									count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[5]);
																								}
																								else
																								{
																									if (index == (start + 21))
																									{
																										count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[6]);
																									}
																									else
																									{
																										if (index == (start + 22))
																										{
																											count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[7]);
																										}
																										else
																										{
																											if (index == (start + 23))
																											{
																												for (i = 0; i < GameGlobal.g_statistics.m_KillCount.Count; i++)
																												{
																													killCount = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[i]);
																													count += killCount;
																												}
																											}
																											else
																											{
																												if (index == (start + 24))
																												{
																													count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[8]);
																												}
																												else
																												{
																													if (index == (start + 25))
																													{
																														count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[9]);
																													}
																													else
																													{
																														if (index == (start + 26))
																														{
																															count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[10]);
																														}
																														else
																														{
																															if (index == (start + 27))
																															{
																																count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_KillCount[11]);
																															}
																															else
																															{
																																if (index == (start + 28))
																																{
																																	count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_FortCount[7]);
																																}
																																else
																																{
																																	if (index == (start + 29))
																																	{
																																		count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_FortCount[7]);
																																	}
																																}
																															}
																														}
																													}
																												}
																											}
																										}
																									}
																								}
																							}
																						}
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
				if (count >= m_Task2Done)
				{
					m_Task2Finish = true;
				}
			}
			else
			{
				if (type == CheckTask.m_Task3Tag)
				{
					start = DataGlobal.g_TaskStartIndex[2];
					if (index == start)
					{
						// Compared with the build-time count plus 1, so the first further entry
						// finishes the goal.
						count = GameGlobal.g_statistics.m_EnterCount;
					}
					else
					{
						if (index == (start + 1))
						{
							count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_FortCount[0]);
						}
						else
						{
							if (index == (start + 2))
							{
								count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_FortCount[4]);
							}
							else
							{
								if (index == (start + 3))
								{
									count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_FortCount[6]);
								}
								else
								{
									if (index == (start + 4))
									{
										for (i = 0; i < GameGlobal.g_statistics.m_CatchCount.Count; i++)
										{
											killCount = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_CatchCount[i]);
											count += killCount;
										}
									}
									else
									{
										if (index == (start + 5))
										{
											count = GameGlobal.g_statistics.m_EnterPotCount;
										}
										else
										{
											if (index == (start + 6))
											{
												count = GameGlobal.g_statistics.m_MinerCount;
											}
											else
											{
												if (index == (start + 7))
												{
													count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_FortCount[7]);
												}
												else
												{
													if (index == (start + 8))
													{
														for (i = 0; i < GameGlobal.g_statistics.m_ToolCount.Count; i++)
														{
															killCount = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_ToolCount[i]);
															count += killCount;
														}
													}
													else
													{
														if (index == (start + 9))
														{
															count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_MisuseTool[1]);
														}
														else
														{
															if (index == (start + 10))
															{
																// Direct check on scene state: five or more zombie
																// mines in the current scene finish the goal while
																// count stays 0.
																if (MineManager.g_mineScene.zombieMineCount >= 5)
																{
																	m_Task3Finish = true;
																}
															}
															else
															{
																if (index == (start + 11))
																{
																	int count1 = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_MisuseTool[0]);
																	int count2 = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_MisuseTool[1]);
																	int count3 = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_MisuseTool[2]);
																	int count4 = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_MisuseTool[3]);
																	// All four misuse entries must be above zero; they
																	// were zeroed when the goal was built, so each kind
																	// must be misused at least once after that.
																	if (((((count1 > 0) && (count2 > 0)) && (count3 > 0)) && (count4 > 0)))
																	{
																		m_Task3Finish = true;
																	}
																}
																else
																{
																	if (index == (start + 12))
																	{
																		for (i = 0; i < GameGlobal.g_statistics.m_BurnCount.Count; i++)
																		{
																			killCount = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_BurnCount[i]);
																			count += killCount;
																		}
																	}
																	else
																	{
																		if (index == (start + 13))
																		{
																			count = GameGlobal.g_statistics.m_EnterShopCount;
																		}
																		else
																		{
																			if (index == (start + 14))
																			{
																				count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_BuyTool1Count[1]);
																			}
																			else
																			{
																				if (index == (start + 15))
																				{
																					count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_UseTool1Count[1]);
																				}
																				else
																				{
																					if (index == (start + 16))
																					{
																						count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_BuyTool1Count[2]);
																					}
																					else
																					{
																						if (index == (start + 17))
																						{
																							count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_UseTool1Count[2]);
																						}
																						else
																						{
																							if (index == (start + 18))
																							{
																								count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_BuyTool1Count[3]);
																							}
																							else
																							{
																								if (index == (start + 19))
																								{
																									count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_UseTool1Count[3]);
																								}
																								else
																								{
																									if (index == (start + 20))
																									{
																										count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_BuyTool1Count[4]);
																									}
																									else
																									{
																										if (index == (start + 21))
																										{
																											count = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_UseTool1Count[4]);
																										}
																										else
																										{
																											if (index == (start + 22))
																											{
																												// Requires the mine and cage counts both to equal 5
																												// times the scene rank, for ranks 1 to 4: rank 3
																												// needs exactly 15 of each. Other ranks do not
																												// finish here.
																												if (((MineManager.g_mineScene.rank == 1)) && ((MineManager.g_mineScene.zombieMineCount == 5)) && ((MineManager.g_mineScene.zombieCageCount == 5)))
																												{
																													m_Task3Finish = true;
																												}
																												else
																												{
																													if (((MineManager.g_mineScene.rank == 2)) && ((MineManager.g_mineScene.zombieMineCount == 10)) && ((MineManager.g_mineScene.zombieCageCount == 10)))
																													{
																														m_Task3Finish = true;
																													}
																													else
																													{
																														if (((MineManager.g_mineScene.rank == 3)) && ((MineManager.g_mineScene.zombieMineCount == 15)) && ((MineManager.g_mineScene.zombieCageCount == 15)))
																														{
																															m_Task3Finish = true;
																														}
																														else
																														{
																															if (((((MineManager.g_mineScene.rank == 4)) && ((MineManager.g_mineScene.zombieMineCount == 20)))) && ((MineManager.g_mineScene.zombieCageCount == 20)))
																															{
																																m_Task3Finish = true;
																															}
																														}
																													}
																												}
																											}
																											else
																											{
																												if (index == (start + 23))
																												{
																													for (i = 0; i < GameGlobal.g_statistics.m_ShotCount.Count; i++)
																													{
																														killCount = RuntimeServices.UnboxInt32(GameGlobal.g_statistics.m_ShotCount[i]);
																														count += killCount;
																													}
																												}
																												else
																												{
																													if (index == (start + 24))
																													{
																														// Reaching a scene of rank 2 or higher finishes this
																														// goal; offsets 25 and 26 raise the required rank to
																														// 3 and 4.
																														if (MineManager.g_mineScene.rank >= 2)
																														{
																															m_Task3Finish = true;
																														}
																													}
																													else
																													{
																														if (index == (start + 25))
																														{
																															if (MineManager.g_mineScene.rank >= 3)
																															{
																																m_Task3Finish = true;
																															}
																														}
																														else
																														{
																															if (index == (start + 26))
																															{
																																if (MineManager.g_mineScene.rank >= 4)
																																{
																																	m_Task3Finish = true;
																																}
																															}
																															else
																															{
																																if (index == (start + 27))
																																{
																																	// Needs exactly 20 zombie mines, the divisor
																																	// GetRatioByIndex uses for this goal.
																																	if (MineManager.g_mineScene.zombieMineCount == 20)
																																	{
																																		m_Task3Finish = true;
																																	}
																																}
																																else
																																{
																																	if (index == (start + 28))
																																	{
																																		// Finishes as soon as any entry of
																																		// DataGlobal.g_ChangeStyleUse has a saved value of
																																		// 1; PlayerPrefs.GetInt returns 0 for a missing key,
																																		// so unsaved styles do not count. This branch also
																																		// sets m_Playing itself.
																																		for (i = 0; i < DataGlobal.g_ChangeStyleUse.Length; i++)
																																		{
																																			int useChange = PlayerPrefs.GetInt(DataGlobal.g_ChangeStyleUse[i]);
																																			if (useChange == 1)
																																			{
																																				m_Task3Finish = true;
																																				m_Playing = true;
																																				break;
																																			}
																																		}
																																	}
																																	else
																																	{
																																		if (index == (start + 29))
																																		{
																																			// Same sum as GetRatioByIndex case 89: tool kinds 1
																																			// to 4, held plus bought minus used. The goal needs
																																			// it to equal 396 exactly, so a larger sum does not
																																			// finish it; this branch also sets m_Playing.
																																			UnityScript.Lang.Array toolCount = GameGlobal.g_statistics.m_ToolCount;
																																			UnityScript.Lang.Array buy = GameGlobal.g_statistics.m_BuyTool1Count;
																																			UnityScript.Lang.Array use = GameGlobal.g_statistics.m_UseTool1Count;
																																			int allToolCount = 0;
																																			int countBuy = 0;
																																			int countUse = 0;
																																			for (i = 0; i < 4; i++)
																																			{
																																				allToolCount = RuntimeServices.UnboxInt32(toolCount[i+1]);
																																				countBuy = RuntimeServices.UnboxInt32(buy[i+1]);
																																				countUse = RuntimeServices.UnboxInt32(use[i+1]);
																																				count = count+allToolCount+countBuy-countUse;
																																			}
																																			if (count==396)
																																			{
																																				m_Task3Finish = true;
																																				m_Playing = true;
																																			}
																																		}
																																	}
																																}
																															}
																														}
																													}
																												}
																											}
																										}
																									}
																								}
																							}
																						}
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
					// Shared comparison for the count-based third-chain goals; goals decided by
					// direct checks keep count at 0, and their 10000000 target keeps this false.
					if (count >= m_Task3Done)
					{
						m_Task3Finish = true;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Unity calls Start after Awake; all setup happens in Awake.
	/// </summary>
	public virtual void Start (){
	}
	
	/// <summary>
	/// Replaces each completed goal with the next one in its chain, in chain order 1, 2, 3. The
	/// index is increased before MakeTaskByType builds and saves the new goal, then main shows its
	/// description. A chain at its last absolute index (29, 59 or 89) is parked at -2 and the
	/// method returns false at once. Otherwise SaveTaskDone writes all state after the three chains
	/// and the method returns true.
	/// </summary>
	public virtual bool SetNewTask (){
		if (m_Task1IsDone)
		{
			// There is no next goal; -2 is the marker GetDesByIndex maps to its no-new-task text.
			// The target keeps the 100000 that Update gave it.
			if (m_Task1Index >= 29)
			{
				m_Task1Index = -2;
				m_Task1IsDone = false;
				return false;
			}
			// The assignment inside the argument advances the stored index first, so
			// MakeTaskByType receives the new index. Example: index 4 becomes 5 and goal 5 is
			// built.
			MakeTaskByType(m_Task1Tag,((m_Task1Index = ((m_Task1Index + 1)))));
			// The third argument is false here for a new goal and true in the completion call in
			// Update.
			main.SetTaskInfo(GetDesByIndex(m_Task1Index),m_Task1Tag,false);
			m_Task1IsDone = false;
		}
		if (m_Task2IsDone)
		{
			if (m_Task2Index >= 59)
			{
				m_Task2Index = -2;
				m_Task2IsDone = false;
				return false;
			}
			MakeTaskByType(m_Task2Tag,((m_Task2Index = ((m_Task2Index + 1)))));
			main.SetTaskInfo(GetDesByIndex(m_Task2Index),m_Task2Tag,false);
			m_Task2IsDone = false;
		}
		if (m_Task3IsDone)
		{
			if (m_Task3Index >= 89)
			{
				m_Task3Index = -2;
				m_Task3IsDone = false;
				return false;
			}
			// The third chain skips some goals: from 87 the index moves to 88 and is then
			// increased to 89, skipping 88; from 79 it moves to 82 and then 83, skipping 80 to 82.
			if ((m_Task3Index == 87))
			{
				m_Task3Index = 88;
			}
			else
			{
				if ((m_Task3Index == 79))
				{
					m_Task3Index = 82;
				}
			}
			MakeTaskByType(m_Task3Tag,((m_Task3Index = ((m_Task3Index + 1)))));
			main.SetTaskInfo(GetDesByIndex(m_Task3Index),m_Task3Tag,false);
			m_Task3IsDone = false;
		}
		// Each IsDone flag is false by now, so SaveTaskDone does not call back into this method.
		SaveTaskDone();
		return true;
	}
	
	/// <summary>
	/// Adds addValue to the player's experience and derives the level from cumulative thresholds in
	/// DataGlobal.g_EveryExperience: the level is the 1-based position of the first threshold whose
	/// running sum exceeds the experience. Example: thresholds 100, 200, 300 and experience 250
	/// give sums 100 then 300, so level 2. Experience at or above the full sum leaves the level
	/// unchanged. The graveyard object then receives the level.
	/// </summary>
	public virtual void ComputerPlayerLevel (int addValue){
		GameGlobal.g_statistics.m_ExperienceCount = GameGlobal.g_statistics.m_ExperienceCount+addValue;
		int all = 0;
		// Looks up the root object named graveyard; the effects below are skipped when it is
		// absent, but the level is still stored.
		var mo = GameObject.Find("/graveyard");
		for (int i = 0; i < DataGlobal.g_EveryExperience.Length; i++)
		{
			all = all+DataGlobal.g_EveryExperience[i];
			if (GameGlobal.g_statistics.m_ExperienceCount<all)
			{
				if (null!=mo)
				{
					// The fort effect is refreshed only when the level rises, compared before the
					// new level is stored.
					if (GameGlobal.g_statistics.m_PlayerLevel<(i+1))
					{
						FortHandle fo = ((FortHandle)mo.GetComponent(typeof(FortHandle)));
						if(null!=fo)
						{
							fo.UpdateEffect();
						}
					}
				}
				GameGlobal.g_statistics.m_PlayerLevel = i+1;
				break;
			}
		}
		// Passes the level to the graveyard even when it did not change.
		if (null!=mo)
		{
			var grav = ((Graveyard)mo.GetComponent(typeof(Graveyard)));
			if (null!=grav)
			{
				grav.SetLevel(GameGlobal.g_statistics.m_PlayerLevel);
			}
		}
	}
	
	/// <summary>
	/// Coroutine that loads the share-screen asset bundle, waits for the download, instantiates the
	/// bundle's main asset and hands the bundle and title to its ShareTask component. A failed load
	/// leaves assetBundle null and nothing is shown. The bundle is passed on to ShareTask, not
	/// unloaded here.
	/// </summary>
	private IEnumerator StartDownload (string title){
		string path = Utils.GetAssetBundlePath("ShareTaskUI.unity3D");
		WWW download = new WWW(path);
		// Yielding the WWW object suspends the coroutine until the download finishes.
		yield return download;
		AssetBundle assetBundle = download.assetBundle;
		if (assetBundle != null)
		{
			var go = ((GameObject)(assetBundle.mainAsset));
			if (go != null)
			{
				go = ((GameObject)(UnityEngine.Object.Instantiate(go)));
				var com = ((ShareTask)(go.GetComponent(typeof(ShareTask))));
				com.SetData(assetBundle,title);
			}
		}
	}
	
	/// <summary>
	/// Starts the share download unless ZombieMainList reports the game paused; while paused, the
	/// share for this completion is dropped, not queued.
	/// </summary>
	private void IniShareTask (string name){
		if (!ZombieMainList.isPause)
		{
			StartCoroutine_Auto(StartDownload(name));
		}
	}
	
	/// <summary>
	/// Opens the share screen when the completed index is listed in DataGlobal.g_SharedIndex,
	/// titled with the goal's description. The loop stops at the first match, so one call opens at
	/// most one screen.
	/// </summary>
	public virtual void SharedTaskDone (int index){
		string content = string.Empty;
		for (int i = 0; i < DataGlobal.g_SharedIndex.Length; i++)
		{
			if (index == DataGlobal.g_SharedIndex[i])
			{
				content = GetDesByIndex(index);
				IniShareTask(content);
				break;
			}
		}
	}
	
	/// <summary>
	/// Runs the completion cycle each frame unless a completion is being shown (m_Playing) or the
	/// task layer is visible.
	/// </summary>
	public virtual void Update (){
		if ((m_Playing || main.m_TaskLayer.GetVisible()))
		{
			return;
		}
		// All three chains are checked before any is announced, so several Finish flags can be set
		// in the same frame.
		CheckTaskByType(m_Task1Tag,m_Task1Index);
		CheckTaskByType(m_Task2Tag,m_Task2Index);
		CheckTaskByType(m_Task3Tag,m_Task3Index);
		// Only one chain is announced per frame, in order 1, 2, 3. A later chain's Finish flag
		// stays set and, since m_Playing now blocks Update, is announced after m_Playing is
		// cleared.
		if (m_Task1Finish)
		{
			m_Playing = true;
			main.SetTaskInfo(GetDesByIndex(m_Task1Index),m_Task1Tag,true);
			m_Task1Finish = false;
			// Raising the target to 100000 keeps count goals from finishing again before
			// SetNewTask replaces the goal; the chain keeps its index until then.
			m_Task1Done = 100000;
			m_Task1New = true;
			m_Task1IsDone = true;
			// The sound plays only when the statistics flag m_SoundOn is 1.
			if (GameGlobal.g_statistics.m_SoundOn == 1)
			{
				m_Audio.Play();
			}
			SharedTaskDone(m_Task1Index);
			// The experience reward is looked up by the absolute goal index in
			// DataGlobal.g_TasksValue and is added after the share check.
			ComputerPlayerLevel(DataGlobal.g_TasksValue[m_Task1Index]);
		}
		else
		{
			if (m_Task2Finish)
			{
				m_Playing = true;
				main.SetTaskInfo(GetDesByIndex(m_Task2Index),m_Task2Tag,true);
				m_Task2Finish = false;
				m_Task2Done = 100000;
				m_Task2New = true;
				m_Task2IsDone = true;
				if (GameGlobal.g_statistics.m_SoundOn == 1)
				{
					m_Audio.Play();
				}
				SharedTaskDone(m_Task2Index);
				ComputerPlayerLevel(DataGlobal.g_TasksValue[m_Task2Index]);
			}
			else
			{
				if (m_Task3Finish)
				{
					m_Playing = true;
					main.SetTaskInfo(GetDesByIndex(m_Task3Index),m_Task3Tag,true);
					m_Task3Finish = false;
					m_Task3Done = 100000;
					m_Task3New = true;
					m_Task3IsDone = true;
					if (GameGlobal.g_statistics.m_SoundOn == 1)
					{
						m_Audio.Play();
					}
					SharedTaskDone(m_Task3Index);
					ComputerPlayerLevel(DataGlobal.g_TasksValue[m_Task3Index]);
				}
			}
		}
	}
	
	public virtual void Main (){
	}
}
