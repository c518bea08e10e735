/*
 * Checks that GameGlobal.SaveData and loadData round-trip the Statistics fields, and what loadData
 * gives when nothing is saved. Each test runs in its own empty folder.
 */
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SaveTests
{
	/// <summary>
	/// A random folder under the temp path on each call keeps one test's saves out of the next.
	/// </summary>
	static void FreshDataFolder()
	{
		var dir = Path.Combine(Path.GetTempPath(), "zombie-save-" + Path.GetRandomFileName());
		Directory.CreateDirectory(dir);
		Application.persistentDataPath = dir;
	}

	/// <summary>
	/// A new Statistics object and a zeroed isGlobleDateLoad before loadData make each call load
	/// again, as a new start would.
	/// </summary>
	static void LoadAgain()
	{
		GameGlobal.g_statistics = new Statistics();
		GameConstants.isGlobleDateLoad = 0;
		GameGlobal.loadData();
	}

	[Fact]
	public void SavedStatisticsComeBackFromANewStart()
	{
		FreshDataFolder();
		LoadAgain();
		var s = GameGlobal.g_statistics;
		s.m_GoldCount = 321; s.m_Score = 4567; s.m_MusicOn = 0; s.m_Language = 1; s.m_PlayerLevel = 3;
		s.m_KillCount[11] = 9; s.m_FortCount[7] = 2; s.m_UseTool1Count[4] = 5; s.m_ShardImageCount = 6;
		GameGlobal.SaveData();

		LoadAgain();
		s = GameGlobal.g_statistics;
		Assert.Equal(new[] { 321, 4567, 0, 1, 3, 6 }, new[] { s.m_GoldCount, s.m_Score, s.m_MusicOn, s.m_Language, s.m_PlayerLevel, s.m_ShardImageCount });
		Assert.Equal(9, (int)s.m_KillCount[11]);
		Assert.Equal(2, (int)s.m_FortCount[7]);
		Assert.Equal(5, (int)s.m_UseTool1Count[4]);
	}

	[Fact]
	public void AbsentKeysGiveTheFirstRunDefaults()
	{
		FreshDataFolder();
		LoadAgain();
		var s = GameGlobal.g_statistics;
		// Sound, music and notifications on, 200 gold and income, 250 power and no score are the
		// first-run values.
		Assert.Equal(new[] { 1, 1, 1, 200, 200, 250, 0 }, new[] { s.m_SoundOn, s.m_MusicOn, s.m_NotifyOn, s.m_GoldCount, s.m_Income, s.m_PowerValue, s.m_Score });
		Assert.Equal(0, (int)s.m_CatchCount[0]);
	}
}
