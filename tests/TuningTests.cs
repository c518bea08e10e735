/*
 * These tests start the level-3 tuning scene through GameRun on a fresh temp folder, drive it with
 * taps and typed text, then check the drawn GUI fields, the DataScene and GameConstants statics,
 * PlayerPrefs and TestData.bin. xUnit builds a new instance for each test, so the field
 * initializers snapshot the statics before the test runs, and Dispose writes them back afterwards.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

// The tuning scene, level 3, as the host starts it with --level 3 --screen 960x1100.
public class TuningTests : IDisposable
{
	// DataScene keeps its tables in statics and pushes them into GameConstants' statics, where they outlive the
	// test; each test puts them back as they were for the tests after it.
	static IList[] Tables()
	{
		return new IList[] { DataScene.zombieHP, DataScene.zombieCatchRate, DataScene.zombiePurifyRate, DataScene.zombiePurifyRateAdd,
			DataScene.zombieScore, DataScene.zombieGold, GameConstants.ZombieHP, GameConstants.CatchRate, GameConstants.PurifyRate,
			GameConstants.PurifyRateAdd, GameConstants.HitScore, GameConstants.ZombieCoins, GameConstants.HitHP, GameConstants.HitRange,
			GameConstants.CatchRateMuti };
	}
	/// <summary>
	/// Copies each table's elements now, because the live lists are changed in place and a
	/// reference alone would keep only the edited values.
	/// </summary>
	readonly object[][] tables = Tables().Select(t => t.Cast<object>().ToArray()).ToArray();
	readonly float[] times = { DataScene.produceTimeMax, DataScene.produceTimeMin, GameConstants.ProduceMaxTime, GameConstants.ProduceMinTime };

	public void Dispose()
	{
		var live = Tables();
		for (int i = 0; i < live.Length; i++)
			for (int j = 0; j < tables[i].Length; j++) live[i][j] = tables[i][j];
		DataScene.produceTimeMax = times[0];
		DataScene.produceTimeMin = times[1];
		GameConstants.ProduceMaxTime = times[2];
		GameConstants.ProduceMinTime = times[3];
	}

	/// <summary>
	/// A random folder name gives each test its own data, so its first start writes the default
	/// TestData.bin.
	/// </summary>
	static string NewFolder() { return Path.Combine(Path.GetTempPath(), "zombie-tuning-" + Path.GetRandomFileName()); }
	/// <summary>
	/// The height of 1100 matches the --screen 960x1100 that the host run in the third test passes.
	/// </summary>
	static GameRun Start(string data) { return new GameRun(data, level: 3, height: 1100); }

	[Fact]
	public void StartReadsTestDataWritesItBackAndPushesIt()
	{
		var data = NewFolder();
		Start(data);
		var file = Path.Combine(data, "TestData.bin");
		var lines = File.ReadAllLines(file);
		Assert.Equal(19, lines.Length);
		Assert.Contains("<m_Blood>10</m_Blood>", lines[0]);
		Assert.Contains("<m_CatchRange>190</m_CatchRange>", lines[18]);

		// Editing the file between starts means the second start has to read it back instead of
		// using defaults.
		var text = File.ReadAllText(file).Replace("<m_Blood>10</m_Blood>", "<m_Blood>55</m_Blood>")
			.Replace("<m_Catch>3</m_Catch>", "<m_Catch>2.50</m_Catch>").Replace("<m_CatchRange>190</m_CatchRange>", "<m_CatchRange>250</m_CatchRange>");
		File.WriteAllText(file, text, Encoding.UTF8);
		PlayerPrefs.SetFloat("timeMax", 40);

		var screen = Start(data).Screen();
		Assert.Contains("gui field (160,30 50x30) 55", screen);
		Assert.Contains("gui field (160,60 50x30) 2.5", screen);
		Assert.Contains("gui field (640,880 50x30) 250", screen);
		Assert.Contains("gui field (200,950 50x30) 40", screen);
		Assert.Equal(55f, GameConstants.ZombieHP[0]);
		// The field shows 2.5, but the pushed rate is a hundredth of it: 2.5 / 100 = 0.025.
		Assert.Equal(0.025f, GameConstants.CatchRate[0], 6);
		Assert.Equal(250, GameConstants.HitRange[6]);
		Assert.Equal(40f, GameConstants.ProduceMaxTime);
		// Start writes the file back, turning "2.50" into "2.5".
		Assert.Contains("<m_Catch>2.5</m_Catch>", File.ReadAllLines(file)[0]);

		// Under a comma-decimal locale the fields show 2,5 and read back the same, start after start.
		var culture = System.Globalization.CultureInfo.CurrentCulture;
		System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
		try
		{
			Assert.Contains("gui field (160,60 50x30) 2,5", Start(data).Screen());
			// A second start under the comma locale reads the fields and writes them back, so the
			// checks below catch any drift or a comma in the file.
			Start(data);
		}
		finally
		{
			System.Globalization.CultureInfo.CurrentCulture = culture;
		}
		Assert.Equal(0.025f, GameConstants.CatchRate[0], 6);
		Assert.Contains("<m_Catch>2.5</m_Catch>", File.ReadAllLines(file)[0]);
	}

	[Fact]
	public void TypedTextChangesAFieldsValue()
	{
		var g = Start(NewFolder());
		// Each tap lands mid-field: the field at (160,490 50x30) spans x 160–210 and y 490–520, so
		// 185,505 is its centre.
		g.Do("tap 185 505", "type 95",  // 科学怪人's hit points
			"tap 905 755", "type 200",  // fort 4's range
			"tap 225 1015", "type 12",  // the least produce time
			"wait 0.1");
		var screen = g.Screen();
		Assert.Contains("gui field (160,490 50x30) 95", screen);
		Assert.Contains("gui field (880,750 50x30) 200", screen);
		Assert.Contains("gui field (200,1000 50x30) 12", screen);
		// DataScene keeps its tables as strings, and 科学怪人 is entry 8.
		Assert.Equal("95", DataScene.zombieHP[8]);
	}

	[Fact]
	public void CoverAndGraveyardButtonsSaveTheEditsAndLoadTheirLevel()
	{
		var data = NewFolder();
		var g = Start(data);
		g.Do("tap 185 165", "type 5",  // 幽灵's score
			"tap 185 195", "type 6",   // its gold
			"tap 225 965", "type 45",  // the most produce time
			"tap 450 975");            // 启动界面
		Assert.True(g.Printed("level 1 loaded"));
		Assert.Equal(5, GameConstants.HitScore[0]);
		Assert.Equal(6, GameConstants.ZombieCoins[0]);
		Assert.Equal(45f, GameConstants.ProduceMaxTime);
		Assert.Equal(45f, PlayerPrefs.GetFloat("timeMax"));

		// A separate host run on the same folder shows the edits reached disk, not only the
		// statics.
		var output = GameRun.RunHost(data, "screen\nquit\n", "--level 3 --screen 960x1100");
		Assert.Contains("gui field (160,150 50x30) 5", output);
		Assert.Contains("gui field (160,180 50x30) 6", output);
		Assert.Contains("gui field (200,950 50x30) 45", output);

		g = Start(data);
		g.Do("tap 425 45", "type 99",  // 南瓜's hit points
			"tap 560 975");            // 坟场
		Assert.True(g.Printed("level 2"));
		Assert.Contains("<m_Blood>99</m_Blood>", File.ReadAllLines(Path.Combine(data, "TestData.bin"))[1]);
	}
}
