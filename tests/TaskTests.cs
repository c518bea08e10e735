using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class TaskTests
{
	const string Fanfare = "sound Music/ogg格式/4系统/系统/完成任务/礼花炮";

	// A data folder with these values already saved, as an earlier run leaves them.
	public static string Saved(params (string key, int value)[] saved)
	{
		var data = Path.Combine(Path.GetTempPath(), "zombie-test-" + Path.GetRandomFileName());
		Application.persistentDataPath = data;
		foreach (var (key, value) in saved) PlayerPrefs.SetInt(key, value);
		return data;
	}

	// The battle started from such a folder.
	static GameRun Battle(RuntimePlatform platform, params (string key, int value)[] saved)
	{
		return new GameRun(Saved(saved), platform, level: 2);
	}

	static string[] Labels() { return GUI.Calls.Where(c => c.Kind == "label").Select(c => c.Text).ToArray(); }
	// The rows of the mission board or the pause menu, top to bottom: the tasks, and their percentages.
	static string[] Tasks() { return GUI.Calls.Where(c => c.Kind == "label" && !c.Text.EndsWith("%")).OrderBy(c => c.Rect.y).Select(c => c.Text).ToArray(); }
	static int[] Percentages() { return GUI.Calls.Where(c => c.Kind == "label" && c.Text.EndsWith("%")).OrderBy(c => c.Rect.y).Select(c => (int)float.Parse(c.Text.TrimEnd('%'), System.Globalization.CultureInfo.InvariantCulture)).ToArray(); }
	static bool Drawn(string texture) { return GUI.Calls.Any(c => c.Kind == "texture" && c.Text.EndsWith(texture)); }
	static Statistics Stat { get { return GameGlobal.g_statistics; } }

	[Fact]
	public void ThreeTaskChainsAreCheckedWhilePlaying()
	{
		// Entering the battle for the first time completes the third chain's first task; the first chain's
		// first task is a third done (one gold retaliation of three).
		var g = new GameRun(Saved(("taskindex1", 0), ("taskcount1", 3), ("Key_100", 1)), level: 1).Do("wait 1", "tap /Cover/Start", "wait 1.5");
		Assert.Equal(2, Player.LoadedLevel);
		Assert.Contains("第一次进入游戏", Labels());
		Assert.True(Drawn("/cn/mission_complete"));
		Assert.True(g.Printed(Fanfare));
		Assert.Equal(DataGlobal.g_TasksValue[60], Stat.m_ExperienceCount);
		g.Do("wait 3");
		Assert.Contains("用1号炮台发射一次", Labels());
		Assert.True(Drawn("/cn/mission_new"));
		Assert.Equal(61, PlayerPrefs.GetInt("taskindex3"));

		// One shot with the first fort completes it, and the next one follows, even when the battle is
		// left for the mine before the banner ends.
		g.Do("wait 2", "tap 480 300");
		for (int i = 0; i < 150 && !Drawn("/cn/mission_complete"); i++) g.Do("wait 0.03");
		Assert.True(Drawn("/cn/mission_complete"));
		g.Do("tap /graveyard/enter_mine", "wait 1");
		Assert.NotNull(GameObject.Find("/mine"));
		Assert.Equal(62, PlayerPrefs.GetInt("taskindex3"));
		Assert.NotEqual(100000, PlayerPrefs.GetInt("taskcount3"));
		g.Do("wait 2", "tap /mine/icon_game", "wait 6");
		Assert.Equal(DataGlobal.g_TasksValue[60] + DataGlobal.g_TasksValue[61], Stat.m_ExperienceCount);

		// The pause menu shows the three tasks with their percentages.
		g.Do("tap /graveyard/pause", "wait 0.1");
		var tasks = new[] { DataGlobal.g_TaskDescription[0], DataGlobal.g_TaskDescription[30], DataGlobal.g_TaskDescription[62] };
		Assert.Equal(tasks, Tasks());
		var percentages = Percentages();
		Assert.Equal(33, percentages[0]);

		// The next start restores the three chains; the cover's mission board shows the same.
		g.Do("quit");
		g = new GameRun(g.Data, level: 1).Do("wait 1", "tap /Cover/popUpMenu_board/Arrow_1", "wait 2", "tap /Cover/popUpMenu_board/Mission", "wait 0.1");
		Assert.Equal(tasks, Tasks());
		Assert.Equal(percentages, Percentages());
	}

	[Fact]
	public void AfterAChainsLastTaskTheOtherChainsGoOn()
	{
		// The first chain's last task and the third chain's first are both done at the start.
		var g = Battle(RuntimePlatform.Android, ("taskindex1", 29), ("taskcount1", 40), ("Key_101", 40)).Do("wait 10");
		Assert.Equal(-2, PlayerPrefs.GetInt("taskindex1"));
		Assert.Equal(61, PlayerPrefs.GetInt("taskindex3"));
		Assert.Equal(DataGlobal.g_TasksValue[29] + DataGlobal.g_TasksValue[60], Stat.m_ExperienceCount);
		Assert.DoesNotContain(Player.Log, l => l.StartsWith("error:"));
	}

	[Fact]
	public void AMedalIsAnnouncedOnceWhenEarnedAndSaved()
	{
		// The second chain's tenth task is done at the start; the chain's tenth step earns medal 3, announced
		// when the task banners are over.
		var g = Battle(RuntimePlatform.Android, ("taskindex2", 39), ("taskcount2", 50), ("Key_103", 50), ("taskindex3", 61), ("taskcount3", 1)).Do("wait 4");
		Assert.Equal(1, PlayerPrefs.GetInt("achievement3"));
		g.Do("wait 2.5");
		Assert.Contains("操作达人", Labels());
		Assert.True(Drawn("medalofhonor_0003"));
		g.Do("wait 3");
		Assert.DoesNotContain("操作达人", Labels());
		g.Do("wait 5");
		Assert.DoesNotContain("操作达人", Labels());

		g = new GameRun(g.Data, level: 2);
		for (int i = 0; i < 20; i++)
		{
			g.Do("wait 0.5");
			Assert.DoesNotContain("操作达人", Labels());
		}

		// The third chain jumps from task 79 to 83, past its twentieth step: its medal comes from there on.
		Battle(RuntimePlatform.Android, ("taskindex3", 83), ("taskcount3", 100)).Do("wait 4");
		Assert.Equal(1, PlayerPrefs.GetInt("achievement1"));
	}

	[Fact]
	public void TheMedalTitleAndTheNoNewTaskTextAreInThePlayersLanguage()
	{
		var g = Battle(RuntimePlatform.Android, ("Key_92", 1), ("taskindex2", 39), ("taskcount2", 50), ("Key_103", 50), ("taskindex3", 61), ("taskcount3", 1)).Do("wait 6.5");
		Assert.Contains("Good at operating", Labels());

		Application.persistentDataPath = g.Data;
		PlayerPrefs.SetInt("taskindex1", -2);
		g = new GameRun(g.Data, level: 1).Do("wait 1", "tap /Cover/popUpMenu_board/Arrow_1", "wait 2", "tap /Cover/popUpMenu_board/Mission", "wait 0.1");
		Assert.Equal("No new task", Tasks()[0]);
	}

	[Fact]
	public void Task70CountsTheZombiesWorkingInTheMine()
	{
		// Three caught zombies, two of them put to work in the mine: two of the five miners task 70 asks for.
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "zombie-test-" + Path.GetRandomFileName());
		PlayerPrefs.SetInt("taskindex3", 70);
		PlayerPrefs.SetInt("taskcount3", 1);
		var g = new GameRun(Application.persistentDataPath, level: 1).Do("wait 1");
		for (int i = 0; i < 3; i++) MineManager.AddMineZombie(0);
		MineManager.PlaceZombieInMine(MineManager.g_mineScene.records[0]);
		MineManager.PlaceZombieInMine(MineManager.g_mineScene.records[1]);
		g.Do("tap /Cover/popUpMenu_board/Arrow_1", "wait 2", "tap /Cover/popUpMenu_board/Mission", "wait 0.1");
		Assert.Equal(DataGlobal.g_TaskDescription[70], Tasks()[2]);
		Assert.Equal(40, Percentages()[2]);
	}

	[Fact]
	public void ShareACompletedTask()
	{
		var g = Battle(RuntimePlatform.IPhonePlayer, ("taskindex3", 66), ("taskcount3", 1), ("Key_106", 1)).Do("wait 0.5");
		var task = DataGlobal.g_TaskDescription[66];
		Assert.Contains("/ShareTaskUI(Clone)/share_to image/640x960/scene/interface/graveyard/push_system/cn/share ", g.Screen());
		Assert.True(g.Printed("share view 1 opened"));
		Assert.Contains(task, Share.m_TaskTitle);
		Assert.True(ZombieMainList.isPause);

		g.Do("tap /ShareTaskUI(Clone)/facebook", "tap /ShareTaskUI(Clone)/twiter", "tap /ShareTaskUI(Clone)/sina", "tap /ShareTaskUI(Clone)/qq");
		foreach (var site in new[] { "facebook", "twitter", "sina", "qq" })
			Assert.True(g.Printed("share to " + site + ": " + Share.m_TaskTitle + " " + Share.m_TaskContent));
		Assert.Equal(4, Stat.m_ShardImageCount);

		g.Do("tap /ShareTaskUI(Clone)/close", "wait 0.1");
		Assert.True(g.Printed("share view 1 closed"));
		Assert.Null(GameObject.Find("/ShareTaskUI(Clone)"));
		Assert.False(ZombieMainList.isPause);
		Assert.Equal(4, Stat.m_ShardImageCount);

		// In English the task's name stands apart from the words after it.
		Battle(RuntimePlatform.IPhonePlayer, ("Key_92", 1), ("taskindex3", 66), ("taskcount3", 1), ("Key_106", 1)).Do("wait 0.5");
		Assert.Contains(DataGlobal.g_TaskDescription_EN[66] + " mission in ", Share.m_TaskContent);
	}

	[Fact]
	public void ShareAScreenshot()
	{
		var g = new GameRun(level: 2).Do("wait 1", "tap /graveyard/screenshot", "wait 0.1");
		var png = Path.Combine(g.Data, "Screenshot.png");
		Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, File.ReadAllBytes(png).Take(4));
		Assert.True(g.Printed("share view opened with " + png));
		Assert.Contains("/shareUI(Clone)/text image/640x960/scene/interface/graveyard/push_system/cn/text ", g.Screen());
		Assert.True(ZombieMainList.isPause);

		// Closed without sharing.
		g.Do("tap /shareUI(Clone)/close", "wait 0.1");
		Assert.True(g.Printed("share view closed"));
		Assert.Null(GameObject.Find("/shareUI(Clone)"));
		Assert.False(ZombieMainList.isPause);
		Assert.Equal(0, Stat.m_ShardImageCount);

		g.Do("tap /graveyard/screenshot", "wait 0.1", "tap /shareUI(Clone)/facebook", "tap /shareUI(Clone)/twiter", "tap /shareUI(Clone)/sina", "tap /shareUI(Clone)/qq");
		Assert.Equal(4, Player.Log.Count(l => l == "share: " + png));
		Assert.Equal(4, Stat.m_ShardImageCount);
	}
}
