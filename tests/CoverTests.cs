/*
 * These xUnit tests drive the cover screen: each one starts a new GameRun on a chosen platform,
 * optionally with saved data, waits a second and then taps menu items. Results are read from the
 * screen dump, GUI.Calls, PlayerPrefs, Player.LoadedLevel and the host's printed lines. The last
 * test runs the host program twice on the same data folder, so the second run starts from what the
 * first run saved.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class CoverTests
{
	static GameRun Cover(RuntimePlatform platform = RuntimePlatform.Android, string data = null)
	{
		return new GameRun(data, platform).Do("wait 1");
	}

	static bool Shows(GameRun g, string path) { return g.Screen().Contains(path + " "); }

	[Fact]
	public void StartTheGame()
	{
		var g = Cover();
		var music = (AudioSource)GameObject.Find("/Cover").GetComponent(typeof(AudioSource));
		Assert.True(music.isPlaying);
		// Start stops the cover music, draws a GUI texture, and within 3 s loads level 2, which
		// removes the Cover object.
		g.Do("tap /Cover/Start", "wait 0.2");
		Assert.False(music.isPlaying);
		Assert.Contains("gui texture", g.Screen());
		g.Do("wait 3");
		Assert.Equal(2, Player.LoadedLevel);
		Assert.Null(GameObject.Find("/Cover"));
	}

	[Fact]
	public void TheSideMenuSlidesInAndOutAndClosesTheBoards()
	{
		var g = Cover();
		var menu = GameObject.Find("/Cover/popUpMenu_board").transform;
		// The menu's starting x is its hidden place; each tap on Arrow_1 slides it in or out.
		float hidden = menu.position.x;
		g.Do("tap /Cover/popUpMenu_board/Arrow_1", "wait 2");
		Assert.True(menu.position.x < hidden - 10);
		g.Do("tap /Cover/popUpMenu_board/Help", "wait 0.1");
		Assert.NotNull(GameObject.Find("/Cover/help_board"));
		// Sliding the menu back out also closes the open help board.
		g.Do("tap /Cover/popUpMenu_board/Arrow_1", "wait 2");
		Assert.Equal(hidden, menu.position.x, 3);
		Assert.Null(GameObject.Find("/Cover/help_board"));
	}

	[Fact]
	public void TheMissionBoardShowsTheThreeTasksWithTheirPercentages()
	{
		// A saved game: the first chain's first task is a third done (one gold retaliation of three).
		var saved = TaskTests.Saved(("taskindex1", 0), ("taskcount1", 3), ("Key_100", 1));
		var g = Cover(data: saved).Do("tap /Cover/popUpMenu_board/Arrow_1", "wait 2", "tap /Cover/popUpMenu_board/Mission", "wait 0.1");
		var labels = GUI.Calls.Where(c => c.Kind == "label").Select(c => c.Text).ToList();
		// Six labels means the three task texts and their three percentages. One of three done
		// shows as 33%, and the other two tasks show 0%.
		Assert.Equal(6, labels.Count);
		Assert.Contains("33%", labels);
		Assert.Equal(2, labels.Count(t => t == "0%"));
		Assert.All(labels.Take(3), t => Assert.False(string.IsNullOrEmpty(t)));
		// A second tap on Mission closes the board, and its labels are no longer drawn.
		g.Do("tap /Cover/popUpMenu_board/Mission", "wait 0.1");
		Assert.Null(GameObject.Find("/Cover/Mission_board"));
		Assert.DoesNotContain(GUI.Calls, c => c.Kind == "label");
	}

	[Fact]
	public void TheHelpBoardShowsItsFourPagesInTheLanguage()
	{
		var g = Cover().Do("tap /Cover/popUpMenu_board/Arrow_1", "wait 2", "tap /Cover/popUpMenu_board/Help", "wait 0.1");
		Assert.Contains("help_opt_pref/text4 image/640x960/scene/interface/cover/cn/control_word_0004", g.Screen());
		g.Do("tap /Cover/help_board/diggings");
		Assert.Contains("help_mine_pref/text3 image/640x960/scene/interface/cover/cn/diggings_word_0004", g.Screen());
		// Each tab replaces the page before it rather than adding to it.
		Assert.DoesNotContain("help_opt_pref", g.Screen());
		g.Do("tap /Cover/help_board/points");
		Assert.Contains("/Cover/help_board/help_score_pref ", g.Screen());
		g.Do("tap /Cover/help_board/arms");
		Assert.Contains("help_fort_pref/text7 image/640x960/scene/interface/cover/cn/arms_word_0001", g.Screen());

		// Pressed, then released off the button, over the cover's background: the button is put back, and
		// neither it nor the background acts.
		g.Do("down /Cover/help_board/operation");
		// While the button is pressed its texture switches to frame 0002.
		Assert.Contains("/Cover/help_board/operation image/640x960/scene/interface/cover/cn/icon_operatinginstructions_0002", g.Screen());
		g.Do("up 60 300", "wait 0.5");
		Assert.Contains("/Cover/help_board/operation image/640x960/scene/interface/cover/cn/icon_operatinginstructions_0001", g.Screen());
		Assert.Contains("help_fort_pref/text7", g.Screen());
		// Level 1 is still loaded, so releasing over the background did not start the game.
		Assert.Equal(1, Player.LoadedLevel);
	}

	[Fact]
	public void TheSettingsSwitchesFlipAndAreSavedAtOnce()
	{
		var g = Cover();
		var music = (AudioSource)GameObject.Find("/Cover").GetComponent(typeof(AudioSource));
		g.Do("pause");
		// Pausing the game schedules notifications while the notify switch is on.
		Assert.NotEmpty(NotificationManager.m_Scheduled);
		g.Do("resume", "tap /Cover/Preference", "pause");
		g.Do("tap /Cover/preference_board/sound", "tap /Cover/preference_board/music", "tap /Cover/preference_board/notify");
		Assert.Contains("preference_board/sound image/640x960/scene/interface/cover/set/icon_sound_0001", g.Screen());
		Assert.Contains("preference_board/music image/640x960/scene/interface/cover/set/icon_music_0001", g.Screen());
		Assert.Contains("preference_board/notify image/640x960/scene/interface/cover/set/icon_news_close_0001", g.Screen());
		Assert.False(music.isPlaying);
		Assert.Empty(NotificationManager.m_Scheduled);
		// These are the keys read after the sound, music and notify switches, which all go to 0
		// once turned off, without any save call.
		Assert.Equal(new[] { 0, 0, 0 }, new[] { PlayerPrefs.GetInt("Key_90"), PlayerPrefs.GetInt("Key_91"), PlayerPrefs.GetInt("Key_96") });
		g.Do("tap /Cover/preference_board/music");
		Assert.True(music.isPlaying);
		Assert.Equal(1, PlayerPrefs.GetInt("Key_91"));
	}

	[Fact]
	public void ALanguageIsPickedSavedAndShown()
	{
		var g = Cover().Do("tap /Cover/Preference", "tap /Cover/preference_board/langSelect", "tap /Cover/lang_board/lang_en");
		// English is stored as 1 and Korean as 3. Both use the title without the cn folder, which
		// Chinese uses.
		Assert.Equal(1, PlayerPrefs.GetInt("Key_92"));
		Assert.Contains("/Cover/Cover_title image/640x960/scene/interface/cover/title ", g.Screen());
		Assert.Null(GameObject.Find("/Cover/lang_board"));
		g.Do("tap /Cover/preference_board/langSelect", "tap /Cover/lang_board/lang_cn");
		Assert.Contains("/Cover/Cover_title image/640x960/scene/interface/cover/cn/title ", g.Screen());
		g.Do("tap /Cover/preference_board/langSelect", "tap /Cover/lang_board/lang_ko");
		Assert.Equal(3, PlayerPrefs.GetInt("Key_92"));
		Assert.Contains("/Cover/Cover_title image/640x960/scene/interface/cover/title ", g.Screen());
		Assert.Equal(DataGlobal.g_StoneTitle_EN, DataGlobal.GetStoneTitle());

		// The battle, its shop and its pause menu come up in Korean with the English art.
		g.Do("tap /Cover/Start", "wait 3", "tap /Main/enter_recharge", "wait 0.5");
		// The recharge icon comes from the folder without cn, matching the English art.
		Assert.Contains("/Main/enter_recharge image/640x960/scene/interface/graveyard/icon_recharge_up_000", g.Screen());
		Assert.NotNull(GameObject.Find("/shop"));
		g.Do("tap /shop/shop_close", "wait 0.5", "tap /graveyard/pause", "wait 0.5");
		Assert.NotNull(GameObject.Find("/pause"));
		Assert.DoesNotContain(Player.Log, l => l.StartsWith("error:"));
	}

	[Fact]
	public void RankingOpensTheLeaderboardOnAndroid()
	{
		var g = Cover().Do("tap /Cover/popUpMenu_board/Arrow_1", "wait 2", "tap /Cover/popUpMenu_board/Ranking");
		// On Android the ranking goes to the OpenFeint leaderboard, seen in the host's printed
		// lines, and no board is built.
		Assert.True(g.Printed("OpenFeint leaderboard opened"));
		Assert.Null(GameObject.Find("/Cover/Ranking_board"));
	}

	[Fact]
	public void RankingShowsAndHidesTheBoardOnIPhone()
	{
		var g = Cover(RuntimePlatform.IPhonePlayer).Do("tap /Cover/popUpMenu_board/Arrow_1", "wait 2", "tap /Cover/popUpMenu_board/Ranking");
		Assert.NotNull(GameObject.Find("/Cover/Ranking_board/Ranking_board_bg"));
		Assert.True(LeaderBoard.m_Showing);
		g.Do("tap /Cover/popUpMenu_board/Ranking");
		Assert.Null(GameObject.Find("/Cover/Ranking_board"));
		Assert.False(LeaderBoard.m_Showing);
	}

	[Fact]
	public void TheReadmeExampleKeepsTheMusicOffAtTheNextStart()
	{
		// A random folder under the temp path keeps this test's saves apart from other runs, while
		// both runs below share it.
		var data = Path.Combine(Path.GetTempPath(), "zombie-example-" + Path.GetRandomFileName());
		var example = File.ReadAllText(Path.Combine(GameRunRoot(), "host", "example.txt"));
		var first = GameRun.RunHost(data, example);
		Assert.Contains("level 1 loaded", first);
		Assert.Contains("icon_music_open_0001", first);
		var second = GameRun.RunHost(data, example);
		// The text from the second run's first screen up to the next one is checked; the search
		// starts at 5 so it finds the next marker and not the first one again.
		var firstScreen = second.Substring(second.IndexOf("== screen"));
		Assert.Contains("preference_board/music image/640x960/scene/interface/cover/set/icon_music_0001", firstScreen.Substring(0, firstScreen.IndexOf("== screen", 5)));
		// Before that first screen, no sound from that Music path is played, so the saved music
		// setting is already in effect.
		Assert.DoesNotContain("sound Music/ogg格式/1音乐/标题、矿场", second.Substring(0, second.IndexOf("== screen")));
	}

	static string GameRunRoot()
	{
		// Directories are walked up from the test binaries until the one holding Game.slnx is
		// found.
		var root = System.AppContext.BaseDirectory;
		while (!File.Exists(Path.Combine(root, "Game.slnx"))) root = Path.GetDirectoryName(root);
		return root;
	}
}
