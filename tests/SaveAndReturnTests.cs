/*
 * Sets game state directly on the shared statics GameGlobal.g_statistics and
 * MineManager.g_mineScene. It then drives a GameRun with scripted steps such as "pause", "resume"
 * and "quit". The tests check what the pause saved, what it scheduled with NotificationManager,
 * and what resume paid or showed. They also check what a new GameRun on the old Data folder
 * restores. Because this state is static, the tests rely on the assembly-wide setting that runs
 * tests one at a time.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Going to the background and coming back (issue 8): the save on pause, the notifications, the offline coins
// and the rating prompt, each driven from the host's start on the cover.
public class SaveAndReturnTests
{
	/// <summary>
	/// Opens the pop-up board and waits a second for it to settle. It then opens the Mission page
	/// and returns its labels, so a before and an after can be compared as text.
	/// </summary>
	static string MissionBoard(GameRun g)
	{
		g.Do("tap /Cover/popUpMenu_board/popUpMenu_board_bg", "wait 1", "tap /Cover/popUpMenu_board/Mission", "wait 0.1");
		return Labels(g);
	}
	static string Labels(GameRun g) { return string.Join("\n", g.Screen().Split('\n').Where(l => l.Contains("gui label"))); }

	[Fact]
	public void PauseSavesAndANewStartShowsTheSame()
	{
		var g = new GameRun();
		var s = GameGlobal.g_statistics;
		s.m_GoldCount = 150; s.m_Score = 4321;
		MineManager.AddMineZombie(3);
		// Opens the preferences, turns music off and closes the board; after the restart this
		// shows as m_MusicOn 0 with no music played.
		g.Do("tap /Cover/Preference", "tap /Cover/preference_board/music", "tap /Cover/preference_board/preference_board_bg");
		// The first look at the mission board sets the tasks; then two of three gold returns are done.
		MissionBoard(g);
		s.m_GoldRetaliationCount = 2;
		// Tapping Mission twice closes and reopens the page so it draws the new count: 2 of 3
		// shows as 66%.
		g.Do("tap /Cover/popUpMenu_board/Mission", "tap /Cover/popUpMenu_board/Mission", "wait 0.1");
		var tasks = Labels(g);
		Assert.Contains("66%", tasks);
		g.Do("pause");

		// The pause writes every slot from Key_0 to Key_107; Key_2, Key_3 and Key_91 hold the
		// gold, score and music values set above.
		Assert.All(Enumerable.Range(0, 108), i => Assert.True(PlayerPrefs.HasKey("Key_" + i)));
		Assert.Equal(new[] { 150, 4321, 0 }, new[] { PlayerPrefs.GetInt("Key_2"), PlayerPrefs.GetInt("Key_3"), PlayerPrefs.GetInt("Key_91") });
		Assert.Contains("<zombieCageCount>1</zombieCageCount>", File.ReadAllText(Path.Combine(g.Data, "MineZombies.xml")));
		g.Do("quit");

		g = new GameRun(g.Data);
		s = GameGlobal.g_statistics;
		Assert.Equal(new[] { 150, 4321, 0 }, new[] { s.m_GoldCount, s.m_Score, s.m_MusicOn });
		Assert.False(g.Printed("sound Music/"));
		Assert.Equal(3, MineManager.g_mineScene.records[0].zombieType);
		Assert.Equal(1, MineManager.g_mineScene.zombieCageCount);
		Assert.Equal(tasks, MissionBoard(g));
	}

	static void WorkingMiner(int produceTime, int workTime)
	{
		MineManager.AddMineZombie(2);
		var miner = MineManager.g_mineScene.records[MineManager.g_mineScene.zombieCount - 1];
		MineManager.PlaceZombieInMine(miner);
		miner.produceTime = produceTime;
		miner.workTime = workTime;
	}

	[Fact]
	public void PauseSchedulesTheRemindersAndResumeCancelsThem()
	{
		var g = new GameRun();
		GameGlobal.g_statistics.m_GoldCount = 150;
		WorkingMiner(60, 20);
		// Each pair below is (delay in seconds, id): 5 quarter hours give 4500, three days give
		// 259200, and 41 minutes give 2460.
		g.Do("pause");
		// Gold refills in (209-150)/10 = 5 quarter hours; the miner wakes in 40+1 minutes.
		Assert.Equal(new[] { (4500, 0), (259200, 1), (2460, 2) }, NotificationManager.m_Scheduled);
		g.Do("resume");
		Assert.Empty(NotificationManager.m_Scheduled);
		Assert.True(g.Printed("notifications cancelled: 3"));

		// With notifications turned off in the preferences, the pause saves Key_96 as 0 and
		// schedules nothing.
		g.Do("tap /Cover/Preference", "tap /Cover/preference_board/notify", "tap /Cover/preference_board/preference_board_bg", "pause");
		Assert.Equal(0, PlayerPrefs.GetInt("Key_96"));
		Assert.Empty(NotificationManager.m_Scheduled);
	}

	[Fact]
	public void FullGoldAndAnIdleMineLeaveOnlyTheThreeDayReminder()
	{
		var g = new GameRun();
		MineManager.AddMineZombie(2);
		// Gold starts full at 200 and the zombie is never placed in the mine, so neither the gold
		// reminder nor the miner reminder is scheduled.
		g.Do("pause");
		Assert.Equal(200, GameGlobal.g_statistics.m_GoldCount);
		Assert.Equal(new[] { (259200, 1) }, NotificationManager.m_Scheduled);
	}

	[Fact]
	public void ResumingAfterTimeAwayGivesOfflineCoins()
	{
		var g = new GameRun();
		var s = GameGlobal.g_statistics;
		// Income 200 minus this consume of 150 gives the balance of 50 that offline coins are
		// added to.
		s.m_Consume = 150;
		g.Do("pause");
		// Back-dating offlineTime between the pause and the resume sets how long the game seems to
		// have been away.
		MineManager.g_mineScene.offlineTime = DateTime.Now.AddMinutes(-125);
		g.Do("resume");
		// 125 minutes are 8 whole quarter hours: 80 coins on a balance of 50.
		Assert.Equal(280, s.m_Income);
	}

	[Fact]
	public void OfflineCoinsStopAtABalanceOf200()
	{
		var g = new GameRun();
		var s = GameGlobal.g_statistics;
		s.m_Consume = 150;
		g.Do("pause");
		// Ten hours would be 40 quarter hours and 400 coins, but the balance stops at 200: 50 +
		// 150, so income ends at 350.
		MineManager.g_mineScene.offlineTime = DateTime.Now.AddHours(-10);
		g.Do("resume");
		Assert.Equal(350, s.m_Income);

		// Income 700 less consume 150 is 550, already over 200, so the same ten hours add nothing.
		s.m_Income = 700;
		g.Do("pause");
		MineManager.g_mineScene.offlineTime = DateTime.Now.AddHours(-10);
		g.Do("resume");
		Assert.Equal(700, s.m_Income);
	}

	[Fact]
	public void RatingPromptShowsOnceARunAfterThirtyMinutesOfPlay()
	{
		var g = new GameRun();
		// A playTime of 31 is past the thirty-minute threshold; 30 alone shows no prompt, as a
		// later test checks.
		MineManager.g_mineScene.playTime = 31;
		g.Do("pause", "resume", "wait 0.1");
		Assert.Contains("/Cover/IntroView(Clone)/Btn1 image/640x960/scene/interface/evaluate/cn/btn_rateme_0001", g.Screen());
		Assert.Contains("请到电子市场评价本游戏", g.Screen());
		// The text sits on the board (11 units tall), above the buttons.
		var text = GUI.Calls.First(c => c.Kind == "label" && c.Text.StartsWith("请到")).Rect;
		var top = Camera.main.WorldToScreenPoint(GameObject.Find("/Cover/IntroView(Clone)/IntroView_bg").transform.position + new Vector3(0, 5.5f, 0));
		var button = Camera.main.WorldToScreenPoint(GameObject.Find("/Cover/IntroView(Clone)/Btn1").transform.position);
		// GUI y grows downward and screen points grow upward, so each point becomes a GUI y as
		// Screen.height minus it. The label must start below the board's top edge and end above
		// Btn1's centre.
		Assert.InRange(text.y, UnityEngine.Screen.height - top.y, UnityEngine.Screen.height - button.y - text.height);

		// Btn1 opens the store page, adds 100 coins to the default income of 200 and clears
		// pushIntroView, so the next resume shows no prompt.
		g.Do("tap /Cover/IntroView(Clone)/Btn1", "wait 0.1");
		Assert.True(g.Printed("store rating page opened"));
		Assert.Equal(300, GameGlobal.g_statistics.m_Income);
		Assert.False(MineManager.g_mineScene.pushIntroView);
		Assert.Null(GameObject.Find("/Cover/IntroView(Clone)"));

		g.Do("pause", "resume", "wait 0.1");
		Assert.Null(GameObject.Find("/Cover/IntroView(Clone)"));
	}

	[Fact]
	public void ARunThatStartsPastThirtyMinutesShowsThePromptOnTheCover()
	{
		var g = new GameRun();
		MineManager.g_mineScene.playTime = 31;
		g.Do("quit");
		g = new GameRun(g.Data);
		Assert.Null(GameObject.Find("/Cover/IntroView(Clone)"));
		g.Do("pause", "resume", "wait 0.1");
		Assert.NotNull(GameObject.Find("/Cover/IntroView(Clone)"));
		// Only the prompt shown is counted, not the tries on the splash.
		Assert.Equal(1, Player.Log.Count(l => l == "umeng event rate_click: 评星对话框弹出次数"));
	}

	[Fact]
	public void LaterAndNoThanksGiveNoCoinsAndOnlyNoThanksIsForGood()
	{
		var g = new GameRun();
		MineManager.g_mineScene.playTime = 31;
		// Btn3 closes the prompt without coins and leaves pushIntroView set. Even so, the next
		// resume in the same run shows nothing.
		g.Do("pause", "resume", "wait 0.1", "tap /Cover/IntroView(Clone)/Btn3", "wait 0.1");
		Assert.Null(GameObject.Find("/Cover/IntroView(Clone)"));
		Assert.True(MineManager.g_mineScene.pushIntroView);
		Assert.True(g.Printed("umeng event rate_click: 用户点击“稍后评价”的次数"));
		Assert.Equal(200, GameGlobal.g_statistics.m_Income);
		g.Do("pause", "resume", "wait 0.1");
		Assert.Null(GameObject.Find("/Cover/IntroView(Clone)"));

		g = new GameRun();
		MineManager.g_mineScene.playTime = 31;
		g.Do("pause", "resume", "wait 0.1", "tap /Cover/IntroView(Clone)/Btn2", "wait 0.1");
		Assert.Null(GameObject.Find("/Cover/IntroView(Clone)"));
		Assert.False(MineManager.g_mineScene.pushIntroView);
		Assert.True(g.Printed("umeng event rate_click: 用户点击“不需要，谢谢”的次数"));
		Assert.Equal(200, GameGlobal.g_statistics.m_Income);
	}

	[Fact]
	public void RatingPromptKeepsTheLanguageAndWaitsForMoreThanThirtyMinutes()
	{
		var g = new GameRun();
		MineManager.g_mineScene.playTime = 30;
		g.Do("pause", "resume", "wait 0.1");
		Assert.Null(GameObject.Find("/Cover/IntroView(Clone)"));

		g = new GameRun();
		// Language 1 gives the English text and the non-cn button texture; the pause stores it in
		// Key_92.
		GameGlobal.g_statistics.m_Language = 1;
		MineManager.g_mineScene.playTime = 31;
		g.Do("pause", "resume", "wait 0.1");
		Assert.Contains("/Cover/IntroView(Clone)/Btn2 image/640x960/scene/interface/evaluate/btn_nothanks_0002", g.Screen());
		Assert.Contains("Please rate the game", g.Screen());
		g.Do("pause");
		Assert.Equal(1, PlayerPrefs.GetInt("Key_92"));
	}

	[Fact]
	public void OnIPhoneThePhoneShowsTheRatingDialog()
	{
		var g = new GameRun(platform: RuntimePlatform.IPhonePlayer);
		MineManager.g_mineScene.playTime = 31;
		g.Do("pause", "resume", "wait 0.1");
		Assert.True(g.Printed("rate view shown"));
		Assert.Null(GameObject.Find("/Cover/IntroView(Clone)"));
	}
}
