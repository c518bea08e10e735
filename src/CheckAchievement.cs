/*
 * Tracks 15 one-time achievements saved in PlayerPrefs. Each frame it compares progress in three
 * task chains and a shard-image count against fixed milestones. When a milestone is met, it
 * records that milestone and pauses checking. Once the task layer is hidden, it shows that
 * achievement through Main and resumes checking.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class CheckAchievement	:	MonoBehaviour
{
	private int m_Index;
	
	private bool m_IsShow;
	
	private CheckTask m_Task;
	
	private int m_Task1Count;
	
	private int m_Task2Count;
	
	private int m_Task3Count;
	
	/// <summary>
	/// One slot per achievement; 1 means earned and saved, 0 means not yet. The slot index is the
	/// id later passed to ShowAchievementDone.
	/// </summary>
	private int[] m_EveryIsDone;
	
	private String m_SaveName;
	
	public CheckAchievement()
	{
		// Stays -1 until the first achievement is earned.
		m_Index = -1;
		m_IsShow = true;
		m_EveryIsDone = new int[15];
		m_SaveName = "achievement";
	}
	
	public virtual void Start()
	{
		GameObject gameController = GameObject.FindWithTag("GameController");
		m_Task = (CheckTask) gameController.GetComponent("CheckTask");
		for(int i = 0; i < m_EveryIsDone.Length; i++)
		{
			// Keys are the save name plus the slot, so slot 3 reads "achievement3"; a missing key
			// counts as not earned.
			if (PlayerPrefs.HasKey(m_SaveName + i))
			{
				m_EveryIsDone[i] = PlayerPrefs.GetInt(m_SaveName + i);
			}
			else
			{
				m_EveryIsDone[i] = 0;
			}
		}
	}
	
	private void SaveDataByIndex(int index)
	{
		// A second milestone of the same check waits for the next check, after this one is shown.
		if (!m_IsShow) return;
		m_Index = index;
		m_IsShow = false;
		// Setting both the array and PlayerPrefs keeps the milestone from being earned again, even
		// after a restart.
		m_EveryIsDone[index] = 1;
		PlayerPrefs.SetInt(m_SaveName + index, 1);
	}
	
	private void CheckDone()
	{
		int index = m_Task.GetIndexByType(CheckTask.m_Task3Tag);
		// A chain's count is its current index minus its start index, so an index of start+10
		// gives 10. An index of -2 is treated as a finished chain of 30.
		m_Task3Count = index - DataGlobal.g_TaskStartIndex[2];
		if (index == -2)
		{
			m_Task3Count = 30;
		}
		// Milestones use exact equality and else-if, so each group can earn at most one per check,
		// and only while the count equals the value. Chain 3 jumps from 79 to 83, so its 20th is
		// earned from 20 on.
		if (m_Task3Count == 10 && m_EveryIsDone[0] == 0)
		{
			SaveDataByIndex(0);
		}
		else if (m_Task3Count >= 20 && m_EveryIsDone[1] == 0)
		{
			SaveDataByIndex(1);
		}
		else if (m_Task3Count == 30 && m_EveryIsDone[2] == 0)
		{
			SaveDataByIndex(2);
		}
		index = m_Task.GetIndexByType(CheckTask.m_Task2Tag);
		m_Task2Count = index - DataGlobal.g_TaskStartIndex[1];
		if (index == -2)
		{
			m_Task2Count = 30;
		}
		if (m_Task2Count == 10 && m_EveryIsDone[3] == 0)
		{
			SaveDataByIndex(3);
		}
		else if (m_Task2Count == 20 && m_EveryIsDone[4] == 0)
		{
			SaveDataByIndex(4);
		}
		else if (m_Task2Count == 30 && m_EveryIsDone[5] == 0)
		{
			SaveDataByIndex(5);
		}
		index = m_Task.GetIndexByType(CheckTask.m_Task1Tag);
		m_Task1Count = index - DataGlobal.g_TaskStartIndex[0];
		if (index == -2)
		{
			m_Task1Count = 30;
		}
		if (m_Task1Count == 10 && m_EveryIsDone[6] == 0)
		{
			SaveDataByIndex(6);
		}
		else if (m_Task1Count == 20 && m_EveryIsDone[7] == 0)
		{
			SaveDataByIndex(7);
		}
		else if (m_Task1Count == 30 && m_EveryIsDone[8] == 0)
		{
			SaveDataByIndex(8);
		}
		// The combined milestones use the three counts after the -2 substitution, so three
		// finished chains total 90.
		int total = m_Task1Count + m_Task2Count + m_Task3Count;
		if (total == 70 && m_EveryIsDone[9] == 0)
		{
			SaveDataByIndex(9);
		}
		else if (total == 80 && m_EveryIsDone[10] == 0)
		{
			SaveDataByIndex(10);
		}
		else if (total == 90 && m_EveryIsDone[11] == 0)
		{
			SaveDataByIndex(11);
		}
		if (GameGlobal.g_statistics.m_ShardImageCount == 30 && m_EveryIsDone[12] == 0)
		{
			SaveDataByIndex(12);
		}
		else if (GameGlobal.g_statistics.m_ShardImageCount == 50 && m_EveryIsDone[13] == 0)
		{
			SaveDataByIndex(13);
		}
		if (GameGlobal.g_statistics.m_ShardImageCount == 100 && m_EveryIsDone[14] == 0)
		{
			SaveDataByIndex(14);
		}
	}
	
	public virtual void Update()
	{
		// After a save, this waits until m_TaskLayer is not visible before showing the achievement
		// and checking again.
		if (m_IsShow)
		{
			CheckDone();
		}
		else
		{
			GameObject gameController = GameObject.FindWithTag("GameController");
			Main temp = (Main) gameController.GetComponent("Main");
			if (!temp.m_TaskLayer.GetVisible())
			{
				m_IsShow = true;
				temp.ShowAchievementDone(m_Index);
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
