using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The battle's powers (issue 10): the laser, the four stones, experience and levels, the pause menu.
public class PowerTests
{
	static Statistics Stat { get { return GameGlobal.g_statistics; } }

	static List<string> Lines(GameRun g) { return g.Screen().Split('\n').Select(l => l.Trim()).ToList(); }

	static bool Shows(GameRun g, string start) { return Lines(g).Any(l => l.StartsWith(start)); }

	static string Texture(GameRun g, string path)
	{
		return Lines(g).First(l => l.StartsWith(path + " ")).Split(' ')[1];
	}

	// The digit a number plane shows: its texture ends in 0001..0009, or 0010 for 0.
	static int Digit(GameRun g, string path)
	{
		var texture = Texture(g, path);
		return int.Parse(texture.Substring(texture.Length - 2)) % 10;
	}

	// The stone count under button n: units on /Main/propcount<n>, tens on /Main/propcount<n+4>.
	static int StonesShown(GameRun g, int n) { return 10 * Digit(g, "/Main/propcount" + (n + 4)) + Digit(g, "/Main/propcount" + n); }

	static List<ZombieMainList.ZombieNormal> Walking()
	{
		return ZombieMainList.ZombieList.Where(z => z.m_status == ZombieMainList.ZS_WALK).ToList();
	}

	static Vector3 OnScreen(ZombieMainList.ZombieNormal z) { return Camera.main.WorldToScreenPoint(z.m_GameObject.transform.position); }

	// Taps the middle of the pause menu's button drawn with this texture (the GUI rect is top-left based).
	static void TapMenu(GameRun g, string texture)
	{
		var r = GUI.Calls.Last(c => c.Kind == "texture" && c.Text.EndsWith(texture)).Rect;
		g.Do("tap " + (int)(r.x + r.width / 2) + " " + (int)(r.y + r.height / 2), "wait 0.1");
	}

	static IEnumerable<GameObject> Children(string name)
	{
		var graveyard = GameObject.Find("/graveyard").transform;
		for (int i = 0; i < graveyard.childCount; i++)
			if (graveyard.GetChild(i).name == name) yield return graveyard.GetChild(i).gameObject;
	}

	// Pixels from point p to the line through a and b.
	static float FromLine(Vector3 p, Vector3 a, Vector3 b)
	{
		float dx = b.x - a.x, dy = b.y - a.y;
		return Mathf.Abs((p.x - a.x) * dy - (p.y - a.y) * dx) / Mathf.Sqrt(dx * dx + dy * dy);
	}

	// Taps the middle of the button's touch rect, where the game listens for it.
	static void TapButton(GameRun g, string path)
	{
		var r = ((CCPlaneClick)GameObject.Find(path).GetComponent(typeof(CCPlaneClick))).GetTouchRect();
		g.Do("tap " + (int)(r.x + r.width / 2) + " " + (int)(r.y + r.height / 2));
	}

	static bool Errors() { return Player.Log.Any(l => l.StartsWith("error:")); }

	[Fact]
	public void AFullGaugeTurnsTheSlingshotIntoTheLaser_APressFiresTheBeamAlongItsLine_ThenTheSlingshotComesBack()
	{
		var g = GameRun.Battle().Do("wait 2");
		// A shot that leaves too little for fort 1 drops to fort 0, which the laser gives back below.
		g.Do("tap /Main/add_bullet", "wait 0.7");
		Stat.m_Consume = Stat.m_Income - 3;
		g.Do("tap 480 200", "wait 1");
		Assert.Equal(0, Stat.m_CurFort);
		// The gauge full, as the hits fill it (each purified zombie adds one).
		Stat.m_PowerValue = (int)DataGlobal.g_MaxEnergyValue;
		g.Do("wait 0.1");
		Assert.Equal(7, Stat.m_CurFort);
		Assert.StartsWith("image/640x960/scene/interface/graveyard/laser_change/", Texture(g, "/Main/LaserChange(Clone)/base"));
		Assert.False(Shows(g, "/Main/slingshot/slingshot_up "));
		g.Do("wait 1");
		Assert.True(Shows(g, "/Main/laserFort(Clone) image/640x960/scene/interface/graveyard/laser current/lasercurrent_down_000"));
		Assert.Null(GameObject.Find("/Main/LaserChange(Clone)"));
		Assert.False(ZombieMainList.isPause);

		// An ice stone holds the zombies still, so the beam is aimed straight at one of them.
		g.Do("wait 1");
		for (int i = 0; i < 20 && !Walking().Any(z => OnScreen(z).x > 100 && OnScreen(z).x < 860); i++)
			g.Do("wait 0.5");
		Stat.m_ToolCount[2] = 1;
		g.Do("tap /Main/stone2", "wait 0.8");
		Assert.True(ZombieMainList.isStop);
		var target = Walking().First(z => OnScreen(z).x > 100 && OnScreen(z).x < 860);
		var aim = OnScreen(target);
		var from = Camera.main.WorldToScreenPoint(ZombieMainList.s_srcPos);
		// Only zombies on the screen can be hit.
		var near = Walking().Where(z => FromLine(OnScreen(z), from, aim) < 60 && OnScreen(z).x > 10 && OnScreen(z).x < 950 && OnScreen(z).y > 10 && OnScreen(z).y < 630).ToList();
		var far = Walking().Where(z => FromLine(OnScreen(z), from, aim) > 220).ToList();
		var walking = Walking();
		int score = Stat.m_Score;
		g.Do("tap /graveyard/" + target.m_GameObject.name, "wait 1");
		Assert.True(Shows(g, "/graveyard/laserGather(Clone) image/640x960/scene/interface/graveyard/laser current/lasercurrent_prepare/"));
		g.Do("wait 1.45");
		Assert.True(Shows(g, "/graveyard/laserShoot(Clone) image/640x960/scene/interface/graveyard/laser current/lasercurrent_shoot/"));
		Assert.Equal(0, Stat.m_PowerValue);
		g.Do("wait 1");
		Assert.Contains(target, near);
		Assert.All(near, z => Assert.Equal(ZombieMainList.ZS_DEATH, z.m_status));
		Assert.All(far, z => Assert.NotEqual(ZombieMainList.ZS_DEATH, z.m_status));
		Assert.Equal(score + walking.Where(z => z.m_status == ZombieMainList.ZS_DEATH).Sum(z => GameConstants.HitScore[z.m_ZombieType]), Stat.m_Score);

		// The turret comes apart and the slingshot is back.
		g.Do("wait 1");
		Assert.Null(GameObject.Find("/Main/laserFort(Clone)"));
		Assert.Null(GameObject.Find("/Main/LaserChange(Clone)"));
		Assert.True(Shows(g, "/Main/slingshot/slingshot_up "));
		Assert.Equal(0, Stat.m_CurFort);
		Assert.False(Errors());
	}

	[Fact]
	public void EachStoneSpendsOneAndShowsItsCount_HeroWidens_IceFreezes_SulfurBursts_SacredPurifies_NoneLeftDoesNothing()
	{
		var g = GameRun.Battle().Do("wait 3");
		// One stone of each, as the mine gives them.
		for (int n = 1; n <= 4; n++)
			Stat.m_ToolCount[n] = 1;
		g.Do("wait 0.1");
		Assert.Equal(1, StonesShown(g, 1));

		// Hero stone: the burst, then the shield and 1.5 times the hit range for 5 s.
		g.Do("tap /Main/stone1", "wait 0.2");
		Assert.Equal(0, StonesShown(g, 1));
		Assert.StartsWith("herostones_use_a_000", Texture(g, "/stoneburst(Clone)/Plane"));
		g.Do("wait 0.6");
		Assert.Equal(1.5f, GameConstants.HitRangeMuti);
		Assert.StartsWith("herostones_use_b_000", Texture(g, "/stoneburst(Clone)/Plane"));
		g.Do("wait 5");
		Assert.Equal(1f, GameConstants.HitRangeMuti);
		Assert.Null(GameObject.Find("/stoneburst(Clone)"));

		// Ice stone: the zombies stand still for 5 s under the fog.
		g.Do("tap /Main/stone2", "wait 0.8");
		Assert.Equal(0, StonesShown(g, 2));
		Assert.True(ZombieMainList.isStop);
		Assert.Equal("icegems_use_fog", Texture(g, "/stoneburst(Clone)/Plane"));
		var zombie = Walking().First();
		var still = zombie.m_GameObject.transform.position;
		g.Do("wait 2");
		Assert.Equal(still, zombie.m_GameObject.transform.position);
		g.Do("wait 3");
		Assert.False(ZombieMainList.isStop);
		g.Do("wait 0.5");
		Assert.NotEqual(still, zombie.m_GameObject.transform.position);

		// Sulfur stone: ten bursts at random places on the field.
		g.Do("tap /Main/stone3", "wait 0.6");
		Assert.Equal(0, StonesShown(g, 3));
		var bursts = new HashSet<GameObject>();
		bool shown = false;
		for (int i = 0; i < 40; i++)
		{
			g.Do("wait 0.1");
			bursts.UnionWith(Children("BrimstoneAnimPref(Clone)"));
			shown |= g.Screen().Contains("/graveyard/BrimstoneAnimPref(Clone) sulfurgem_use_a_000");
		}
		Assert.Equal(10, bursts.Count);
		Assert.True(shown);
		Assert.Null(GameObject.Find("/graveyard").GetComponent(typeof(BrimstoneEffect)));

		// Sacred stone: every walking zombie is purified and pays its coins, score and power.
		g.Do("wait 1");
		int score = Stat.m_Score, power = Stat.m_PowerValue, income = Stat.m_Income;
		g.Do("tap /Main/stone4", "wait 0.1");
		Assert.Equal(0, StonesShown(g, 4));
		g.Do("wait 1.4");
		Assert.StartsWith("sacredstones_use_a_000", Texture(g, "/graveyard/Plane"));
		var walking = Walking();
		for (int i = 0; i < 120 && Stat.m_Score == score; i++)
		{
			walking = Walking();
			g.Do("wait 0.03");
		}
		Assert.NotEmpty(walking);
		Assert.All(walking, z => Assert.DoesNotContain(z, ZombieMainList.ZombieList));
		Assert.Empty(Walking());
		// (A zombie that comes on in the same frame is purified with them.)
		Assert.True(Stat.m_Score >= score + walking.Sum(z => GameConstants.HitScore[z.m_ZombieType]));
		Assert.True(Stat.m_PowerValue >= power + walking.Count);
		Assert.True(Stat.m_Income >= income + walking.Sum(z => (int)GameConstants.ZombieCoins[z.m_ZombieType]));
		g.Do("wait 2");
		Assert.Null(GameObject.Find("/graveyard").GetComponent(typeof(SacredstoneEffect)));

		// None left: the buttons do nothing.
		var used = Enumerable.Range(1, 4).Select(n => System.Convert.ToInt32(Stat.m_UseTool1Count[n])).ToList();
		g.Do("tap /Main/stone1", "tap /Main/stone2", "tap /Main/stone3", "tap /Main/stone4", "wait 1");
		Assert.Equal(used, Enumerable.Range(1, 4).Select(n => System.Convert.ToInt32(Stat.m_UseTool1Count[n])).ToList());
		Assert.Null(GameObject.Find("/stoneburst(Clone)"));
		Assert.Null(GameObject.Find("/graveyard").GetComponent(typeof(SacredstoneEffect)));
		Assert.False(Errors());
	}

	[Fact]
	public void ASulfurBurstOrALevelUpFireworkHandsEachZombieItCatchesToTheMineOnce()
	{
		// Every burst reaches the whole field and every hit catches, as the tuning scene could set them.
		var range = (int[])GameConstants.HitRange.Clone();
		var rate = (float[])GameConstants.CatchRate.Clone();
		try
		{
			for (int i = 0; i < range.Length; i++) GameConstants.HitRange[i] = 100000;
			for (int i = 0; i < rate.Length; i++) GameConstants.CatchRate[i] = 10;
			foreach (var firework in new[] { false, true })
			{
				// No more zombies come, and those on the field stand where they are.
				var g = GameRun.Battle().Do("wait 8");
				ZombieMainList.isStop = true;
				int caught = Walking().Count;
				Assert.True(caught > 0);
				Stat.m_ToolCount[3] = 1;
				if (firework) ((FortHandle)GameObject.Find("/graveyard").GetComponent(typeof(FortHandle))).UpdateEffect();
				else g.Do("wait 0.1", "tap /Main/stone3");
				g.Do("wait 5");
				Assert.Empty(Walking());
				Assert.Equal(caught, Enumerable.Range(0, 12).Sum(t => System.Convert.ToInt32(Stat.m_CatchCount[t])));
				Assert.Equal(System.Math.Min(caught, MineManager.g_mineScene.zombieCageMax), MineManager.g_mineScene.zombieCount);
			}
		}
		finally
		{
			range.CopyTo(GameConstants.HitRange, 0);
			rate.CopyTo(GameConstants.CatchRate, 0);
		}
	}

	[Fact]
	public void PressingStone3Or4WithNoneLeftKeepsTheButtonForAStoneGotLater()
	{
		var g = GameRun.Battle();
		g.Do("tap /Main/stone3", "tap /Main/stone4", "wait 1");
		Assert.Null(GameObject.Find("/stoneburst(Clone)"));
		Stat.m_BuyTool1Count[3] = 1;
		Stat.m_BuyTool1Count[4] = 1;
		g.Do("tap /Main/stone3", "tap /Main/stone4", "wait 0.1");
		Assert.Equal(1, System.Convert.ToInt32(Stat.m_UseTool1Count[3]));
		Assert.Equal(1, System.Convert.ToInt32(Stat.m_UseTool1Count[4]));
		Assert.NotNull(GameObject.Find("/stoneburst(Clone)"));
		Assert.NotNull(GameObject.Find("/graveyard").GetComponent(typeof(SacredstoneEffect)));
	}

	[Fact]
	public void ASacredStoneStartedWithTheSoundOffEndsWhenThePauseMenuTurnsTheSoundOn()
	{
		var g = GameRun.Battle().Do("wait 1");
		Stat.m_SoundOn = 0;
		Stat.m_ToolCount[4] = 1;
		g.Do("tap /Main/stone4", "wait 0.1");
		TapButton(g, "/graveyard/pause");
		g.Do("wait 0.1");
		TapMenu(g, "icon_sound_0001");
		Assert.Equal(1, Stat.m_SoundOn);
		TapMenu(g, "icon_continue_0001");
		g.Do("wait 4");
		Assert.Null(GameObject.Find("/graveyard").GetComponent(typeof(SacredstoneEffect)));
		Assert.False(Errors());
	}

	[Fact]
	public void WithTheSoundOffTheLaserIsBuiltInSilence()
	{
		var g = GameRun.Battle();
		Stat.m_SoundOn = 0;
		Stat.m_PowerValue = (int)DataGlobal.g_MaxEnergyValue;
		g.Do("wait 2");
		Assert.NotNull(GameObject.Find("/Main/laserFort(Clone)"));
		Assert.DoesNotContain(Player.Log, l => l.StartsWith("sound Music/laser"));
	}

	[Fact]
	public void ExperienceFromTheTasksFillsTheBar_ANewLevelShowsItsBadgeTitleAndFireworks_TheBarOpensTheExperiencePanel()
	{
		var g = GameRun.Battle().Do("wait 3");
		var bar = (UIProgressBar)GameObject.Find("/graveyard/experience1").GetComponent(typeof(UIProgressBar));
		// Just short of level 2; the shots at the zombies complete a task, whose experience makes the level.
		Stat.m_ExperienceCount = DataGlobal.g_EveryExperience[0] - 1;
		for (int i = 0; i < 60 && Stat.m_PlayerLevel < 2; i++)
		{
			var zombie = Walking().FirstOrDefault(z => OnScreen(z).x > 40 && OnScreen(z).x < 920);
			g.Do(zombie != null ? "tap /graveyard/" + zombie.m_GameObject.name : "tap 480 300", "wait 0.6");
		}
		Assert.Equal(2, Stat.m_PlayerLevel);
		Assert.Equal("image/640x960/scene/interface/graveyard/title/badge_0002", Texture(g, "/graveyard/badge"));
		Assert.Equal("image/640x960/scene/interface/graveyard/title/cn/title_0002", Texture(g, "/graveyard/title"));
		Assert.Equal("image/640x960/scene/interface/graveyard/number_lv/number_lv_0002", Texture(g, "/graveyard/level1"));
		float gained = Stat.m_ExperienceCount - DataGlobal.g_EveryExperience[0];
		Assert.Equal(gained / DataGlobal.g_EveryExperience[1], bar.Value, 3);
		// Ten fireworks, 0.3 s apart, each an explosion on the field.
		Assert.NotNull(GameObject.Find("/graveyard").GetComponent(typeof(UpdateExplode)));
		var fireworks = new HashSet<GameObject>();
		for (int i = 0; i < 40; i++)
		{
			g.Do("wait 0.1");
			fireworks.UnionWith(Children("bulletAnimation(Clone)"));
		}
		Assert.True(fireworks.Count >= 10);
		Assert.Null(GameObject.Find("/graveyard").GetComponent(typeof(UpdateExplode)));

		// A tap on the bar shows the experience gained in this level and what the level needs.
		// The bar is drawn narrowed from its left end; the tap goes to the middle of the whole bar.
		float half = bar.transform.localScale.x / bar.Value * Utils.GetScaleDiv() / 2 / Utils.GetWPDiv();
		var middle = Camera.main.WorldToScreenPoint(bar.transform.position + new Vector3(half * (1 - bar.Value), 0, 0));
		g.Do("tap " + (int)middle.x + " " + (int)(UnityEngine.Screen.height - middle.y), "wait 0.6");
		Assert.NotNull(GameObject.Find("/Exp"));
		Assert.StartsWith("image/640x960/scene/interface/graveyard/exp_bg/exp_bg000", Texture(g, "/Exp/bg"));
		int shown = 0, needed = 0;
		for (int i = 2; i <= 4; i++) shown = shown * 10 + Digit(g, "/Exp/num/num" + i);
		for (int i = 5; i <= 7; i++) needed = needed * 10 + Digit(g, "/Exp/num/num" + i);
		Assert.Equal((int)gained, shown);
		Assert.Equal(DataGlobal.g_EveryExperience[1], needed);
		g.Do("wait 2.5");
		Assert.Null(GameObject.Find("/Exp"));
		Assert.False(Errors());
	}

	[Fact]
	public void PauseStopsTheZombiesAndShowsTheTasks_ContinueGoesOn_SoundAndMusicAreSaved_ReturnGoesBackToTheCover()
	{
		// A saved game whose first chain has 3 of its task's 10 done (PlayerPrefs Key_101).
		var g = GameRun.Battle(TaskTests.Saved(("taskindex1", 6), ("taskcount1", 10), ("Key_101", 3))).Do("wait 3");
		var check = (CheckTask)GameObject.Find("/Main").GetComponent(typeof(CheckTask));
		TapButton(g, "/graveyard/pause");
		g.Do("wait 0.1");
		Assert.True(ZombieMainList.isPause);
		var labels = GUI.Calls.Where(c => c.Kind == "label").Select(c => c.Text).ToList();
		for (int chain = 11; chain <= 13; chain++)
		{
			Assert.Contains(check.GetDesByIndex(check.GetIndexByType(chain)), labels);
			Assert.Contains(GUI.Calls, c => c.Kind == "texture" && c.Text.EndsWith("/misson_iocn000" + (chain - 10)));
		}
		Assert.Equal(3, labels.Count(l => l.EndsWith("%")));
		Assert.Contains("30%", labels);
		var zombie = Walking().First();
		var still = zombie.m_GameObject.transform.position;
		g.Do("wait 1");
		Assert.Equal(still, zombie.m_GameObject.transform.position);

		TapMenu(g, "icon_continue_0001");
		Assert.Null(GameObject.Find("/pause"));
		Assert.False(ZombieMainList.isPause);
		g.Do("wait 0.5");
		Assert.NotEqual(still, zombie.m_GameObject.transform.position);

		g.Do("wait 0.5");
		TapButton(g, "/graveyard/pause");
		g.Do("wait 0.1");
		TapMenu(g, "icon_sound_open_0001");
		Assert.Equal(0, Stat.m_SoundOn);
		Assert.Equal(0, PlayerPrefs.GetInt("Key_90"));
		TapMenu(g, "icon_music_open_0001");
		Assert.Equal(0, Stat.m_MusicOn);
		Assert.Equal(0, PlayerPrefs.GetInt("Key_91"));
		var main = (Main)GameObject.Find("/Main").GetComponent(typeof(Main));
		Assert.False(main.m_BGAudio.isPlaying);
		Assert.Contains(GUI.Calls, c => c.Kind == "texture" && c.Text.EndsWith("/icon_sound_0001"));
		Assert.Contains(GUI.Calls, c => c.Kind == "texture" && c.Text.EndsWith("/icon_music_0001"));

		// Return: the zombies hurry off, and once the field is clear the cover is loaded.
		TapMenu(g, "icon_return_0001");
		Assert.Null(GameObject.Find("/pause"));
		Assert.All(ZombieMainList.s_speeds, s => Assert.Equal(10f, s));
		for (int i = 0; i < 60 && Player.LoadedLevel == 2; i++)
			g.Do("wait 1");
		Assert.Equal(1, Player.LoadedLevel);
		Assert.NotNull(GameObject.Find("/Cover"));
		Assert.False(Errors());
	}
}
