using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The mine (issue 11), entered from the battle's mine button. Caught zombies are put in with the game's own
// MineManager.AddMineZombie, as a capture does, and miners with MineManager.PlaceZombieInMine, as the cage does.
public class MineTests
{
	// The battle with these zombie types caught.
	static GameRun Battle(params int[] caught)
	{
		var g = new GameRun(level: 2).Do("wait 1");
		foreach (var type in caught) MineManager.AddMineZombie(type);
		return g;
	}

	// The battle with these zombie types caught and put to work in the mine, then the mine button.
	static GameRun Mine(params int[] miners)
	{
		var g = Battle(miners);
		foreach (var z in MineManager.g_mineScene.records.Take(miners.Length).ToArray()) MineManager.PlaceZombieInMine(z);
		return g.Do("tap /graveyard/enter_mine", "wait 3");
	}

	static MineZombie Record(int i) { return MineManager.g_mineScene.records[i]; }
	static ZombieAnimation Miner(MineZombie z)
	{
		return Player.AllObjects().Select(o => (ZombieAnimation)o.GetComponent(typeof(ZombieAnimation))).FirstOrDefault(a => a != null && a.m_zombieMine == z);
	}
	static string At(GameObject go)
	{
		var p = Camera.main.WorldToScreenPoint(go.transform.position);
		return string.Format("{0:0} {1:0}", p.x, Screen.height - p.y);
	}
	static string Shown(GameRun g, string path) { return g.Screen().Split('\n').FirstOrDefault(l => l.StartsWith("  " + path + " ")); }
	static string Labels(GameRun g) { return string.Join("\n", g.Screen().Split('\n').Where(l => l.Contains("gui label"))); }
	static int Stat(UnityScript.Lang.Array counts, int i) { return Convert.ToInt32(counts[i]); }

	[Fact]
	public void EnterTheMineFromTheBattleAndGoBack()
	{
		var g = Battle().Do("wait 4");
		var walking = ZombieMainList.ZombieList.Select(z => z.m_ZombieType + " " + z.m_RouteType).ToArray();
		Assert.NotEmpty(walking);
		g.Do("tap /graveyard/enter_mine", "wait 0.2");
		Assert.Contains("interface/graveyard/black", g.Screen());
		g.Do("wait 3");
		Assert.Null(GameObject.Find("/graveyard"));
		Assert.NotNull(GameObject.Find("/mine/stove"));
		Assert.DoesNotContain("interface/graveyard/black", g.Screen());
		Assert.True(g.Printed("sound Music/ogg格式/1音乐/标题、矿场"));

		g.Do("tap /mine/icon_game", "wait 0.2");
		Assert.Contains("interface/graveyard/black", g.Screen());
		g.Do("wait 3");
		Assert.Null(GameObject.Find("/mine"));
		Assert.NotNull(GameObject.Find("/graveyard/enter_mine"));
		Assert.Equal(walking, ZombieMainList.ZombieList.Take(walking.Length).Select(z => z.m_ZombieType + " " + z.m_RouteType));
	}

	[Fact]
	public void MinersDigFallAsleepOverAStoneAndATapCollectsIt()
	{
		var g = Mine(4);
		var z = Record(0);
		var miner = Miner(z);
		Assert.Contains("mummy/mining/flank/mummy_flank_mining_000", Shown(g, "/mine/" + miner.name));
		Assert.True(g.Printed("sound Music/ogg格式/3矿厂/1挖矿/挖矿3"));

		// The time away: the saved work clock goes back by the work time.
		z.lastTime = DateTime.Now.AddMinutes(-z.produceTime);
		g.Do("wait 0.5");
		Assert.Equal(1, z.zombieStatus);
		Assert.Contains("mummy/goldbrick/mummy_flank_goldbrick_000", Shown(g, "/mine/" + miner.name));
		Assert.Contains("interface/diggings/prompt", Shown(g, "/mine/" + miner.name + "/Plane"));
		Assert.True(g.Printed("sound Music/ogg格式/3矿厂/2偷懒/呼噜)"));

		int stone = z.Product, tools = Stat(GameGlobal.g_statistics.m_ToolCount, stone);
		g.Do("tap /mine/" + miner.name, "wait 0.1");
		Assert.Null(GameObject.Find("/mine/" + miner.name + "/Plane"));
		Assert.Equal(tools + 1, Stat(GameGlobal.g_statistics.m_ToolCount, stone));
		Assert.Equal(1, Main.m_AddStoneNum[stone]);
		// The stone flies to its counter face on, as large as its picture.
		Assert.Matches(@"/mine/Plane image/640x960/scene/interface/graveyard/properties/icon_\w+ \(\d+,\d+ 64x64\)", g.Screen());
		g.Do("wait 3");
		Assert.DoesNotContain("interface/graveyard/properties/icon_", g.Screen());
	}

	[Fact]
	public void AToolShowsItsTipAndCostsItsGoldOrAsksForTheStore()
	{
		var g = Mine(3);
		var miner = Miner(Record(0));
		g.Do("tap /mine/icon_papaw", "wait 0.1");
		Assert.Contains("鱼木脑袋不敲不开窍？", Labels(g));
		Assert.Contains("消耗：低 成功率：低 产出：慢", Labels(g));
		Assert.Equal(GameObject.Find("/mine/icon_papaw").transform.position.x, GameObject.Find("/mine/utilsDialog(Clone)/dialog_point").transform.position.x, 3);

		var s = GameGlobal.g_statistics;
		s.m_Consume = s.m_Income - 3;
		g.Do("wait 0.1", "tap /mine/" + miner.name, "wait 1");
		Assert.Contains("金币不足，需要转到商店购买金币吗?", Labels(g));
		g.Do("tap /mine/TipsNo", "wait 0.1");
		Assert.DoesNotContain("金币不足", Labels(g));
		Assert.Equal(3, s.m_GoldCount);

		// The gun (a rank 4 mine's) charges its cost times 1.3: 5 on this zombie, so 4 coins ask for the store too.
		MineManager.g_mineScene.rank = 4;
		s.m_Consume = s.m_Income - 4;
		g.Do("tap /mine/icon_gun", "wait 0.1", "tap /mine/" + miner.name, "wait 1");
		Assert.Contains("金币不足，需要转到商店购买金币吗?", Labels(g));
		g.Do("tap /mine/TipsNo", "tap /mine/icon_papaw", "wait 0.1");
		MineManager.g_mineScene.rank = 1;

		s.m_Consume = s.m_Income - 100;
		g.Do("tap /mine/" + miner.name);
		Assert.True(g.Printed("sound Music/ogg格式/3矿厂/5努力木槌/木槌"));
		Assert.Equal(96, s.m_GoldCount);
		Assert.NotNull(GameObject.Find("/AddNum4"));
		g.Do("tap /mine/icon_papaw", "wait 0.1");
		Assert.Null(GameObject.Find("/mine/utilsDialog(Clone)"));
	}

	[Fact]
	public void TheCagePanelPagesPlacesAndBurnsItsZombies()
	{
		// A rank 2 mine, as the upgrade leaves it: two pages of cage; nine miners at work, seven caged.
		var g = Battle();
		var scene = MineManager.g_mineScene;
		scene.rank = 2; scene.zombieMineMax = 10; scene.zombieCageMax = 10; scene.zombieMax = 20;
		for (int i = 0; i < 9; i++) MineManager.AddMineZombie(i % 4);
		foreach (var z in scene.records.Take(9).ToArray()) MineManager.PlaceZombieInMine(z);
		foreach (var type in new[] { 0, 1, 2, 3, 4, 5, 6 }) MineManager.AddMineZombie(type);
		g.Do("tap /graveyard/enter_mine", "wait 3", "tap /mine/icon_collect", "wait 0.1");
		const string cage = "/mine/Collect(Clone)/";
		Assert.Contains("corpse/mummy/mummy_front", Shown(g, cage + "collect_img5"));
		g.Do("tap " + cage + "btn_right");
		Assert.Contains("corpse/jumpjumpzomb/jumpjumpzomb_front", Shown(g, cage + "collect_img1"));
		Assert.Contains("corpse/dracula/dracula_front", Shown(g, cage + "collect_img2"));
		Assert.Null(Shown(g, cage + "collect_img3"));

		// Dropped back on the panel, the picture goes back to its cage; dragged out into the mine, it digs.
		var panel = GameObject.Find(cage + "collect_bg");
		g.Do("down " + cage + "collect_door1", "move 300 500", "move " + At(panel), "up " + At(panel), "wait 0.1");
		Assert.Equal(new[] { 7, 9 }, new[] { scene.zombieCageCount, scene.zombieMineCount });
		g.Do("down " + cage + "collect_door1", "move 600 300", "up 600 300", "wait 0.5");
		Assert.Equal(new[] { 6, 10 }, new[] { scene.zombieCageCount, scene.zombieMineCount });
		Assert.Contains("jumpjumpzomb/mining/flank/", Shown(g, "/mine/" + Miner(scene.records.First(r => r.zombieType == 5)).name));
		Assert.Contains("corpse/dracula/dracula_front", Shown(g, cage + "collect_img1"));

		// The mine is full now: the next one stays in its cage, with a warning.
		g.Do("tap " + cage + "btn_left", "down " + cage + "collect_door1", "move 600 300", "up 600 300", "wait 1");
		Assert.Equal(6, scene.zombieCageCount);
		Assert.Contains("没有足够空间", Labels(g));
		g.Do("tap /mine/TipsSure", "wait 0.1");
		// Released off every picture, at the screen's edge, the drag ends the same way.
		g.Do("down " + cage + "collect_door1", "move 600 300", "up 0 300", "wait 1");
		Assert.Contains("没有足够空间", Labels(g));
		g.Do("tap /mine/TipsSure", "wait 0.1");

		// Onto the stove: burnt after a yes.
		var fire = GameObject.Find("/mine/stove/stove_fire");
		g.Do("down " + cage + "collect_door1", "move " + At(fire), "up " + At(fire), "wait 1");
		Assert.Contains("确定要烧死这个僵尸吗?", Labels(g));
		g.Do("tap /mine/TipsYes", "wait 0.1");
		Assert.Equal(5, scene.zombieCageCount);
		Assert.Equal(15, scene.zombieCount);
		Assert.True(g.Printed("sound Music/ogg格式/5其他画面音效/火炉烧僵尸/火炉删除角色"));
	}

	// Each size's count of free mine slots: big (0-4), middle (5-9), small (10-19); and what MineManager keeps.
	static string FreeSlots()
	{
		var free = string.Join(" ", new[] { 0, 5, 10 }.Select(f => MineManager.zombieLocs.Skip(f).Take(f == 10 ? 10 : 5).Count(l => !l.isUse)));
		return free + " | " + MineManager.zombieRemainBig + " " + MineManager.zombieRemainMiddle + " " + MineManager.zombieRemainSmall;
	}

	[Fact]
	public void AMinerInASlotOfAnotherSizeGivesThatSlotBack()
	{
		// A rank 2 mine with six big miners: the sixth takes a middle slot.
		var g = Battle(8, 8, 8, 8, 8);
		var scene = MineManager.g_mineScene;
		scene.rank = 2; scene.zombieMineMax = 10; scene.zombieCageMax = 10; scene.zombieMax = 20;
		MineManager.AddMineZombie(8);
		foreach (var z in scene.records.Take(6).ToArray()) MineManager.PlaceZombieInMine(z);
		Assert.InRange(Record(5).positionType, 5, 9);
		Assert.Equal("0 4 10 | 0 4 10", FreeSlots());
		MineManager.SaveMineZombies();
		MineManager.PutZombieIntoCage(Record(5));
		Assert.Equal("0 5 10 | 0 5 10", FreeSlots());

		// Loaded again as saved, the slots are counted by their size too.
		new GameRun(g.Data, level: 2).Do("wait 1");
		Assert.Equal("0 4 10 | 0 4 10", FreeSlots());
	}

	[Fact]
	public void TheStoveFireBurnsAndAnimatesWhileAMinerIsHeldOverIt()
	{
		var g = Mine(2);
		var miner = Miner(Record(0));
		var fire = GameObject.Find("/mine/stove/stove_fire");
		Assert.Null(Shown(g, "/mine/stove/stove_fire"));
		g.Do("down /mine/" + miner.name, "move " + At(fire), "wait 0.2");
		var first = Shown(g, "/mine/stove/stove_bg");
		Assert.NotNull(Shown(g, "/mine/stove/stove_fire"));
		g.Do("wait 0.15");
		Assert.NotEqual(first, Shown(g, "/mine/stove/stove_bg"));
		g.Do("move 600 300", "wait 0.1");
		Assert.Null(Shown(g, "/mine/stove/stove_fire"));
		Assert.Contains("stove/stove_0001", Shown(g, "/mine/stove/stove_bg"));
		g.Do("up 600 300", "wait 0.1");
		Assert.True(((Vector2)(Vector3)MineManager.zombieFixLocs[Record(0).positionType] - (Vector2)miner.transform.position).magnitude < 0.01f);
	}

	[Fact]
	public void TheMagicBookPagesThroughTheMonstersWithTheirKillsAndCatches()
	{
		var g = Mine();
		GameGlobal.g_statistics.m_KillCount[10] = 3;
		GameGlobal.g_statistics.m_CatchCount[10] = 4;
		g.Do("tap /mine/icon_book", "wait 0.1");
		Assert.Contains("幽灵", Labels(g));
		Assert.Contains("南瓜", Labels(g));
		Assert.Contains("最不具威胁的一种货", Labels(g));
		g.Do("tap /mine/MagicBook(Clone)/btn_right", "tap /mine/MagicBook(Clone)/btn_right", "tap /mine/MagicBook(Clone)/btn_right");
		var labels = Labels(g).Split('\n').Select(l => l.Substring(l.IndexOf(')') + 2)).SkipWhile(l => l != "吸血男爵").ToArray();
		Assert.Equal(new[] { "吸血男爵", "净化数：", "0", "捕捉数：", "0" }, labels.Take(5));
		Assert.Equal(new[] { "死神", "净化数：", "3", "捕捉数：", "4" }, labels.Skip(6).Take(5));
		g.Do("tap /mine/MagicBook(Clone)/btn_left", "tap /mine/MagicBook(Clone)/btn_left", "tap /mine/MagicBook(Clone)/btn_left", "tap /mine/MagicBook(Clone)/btn_left");
		Assert.Contains("雪男", Labels(g));
		Assert.Contains("红恶鬼", Labels(g));
		g.Do("tap /mine/MagicBook(Clone)/btn_close", "wait 0.1");
		Assert.Null(GameObject.Find("/mine/MagicBook(Clone)"));
		g.Do("tap /mine/icon_book", "wait 0.1");
		Assert.NotNull(GameObject.Find("/mine/MagicBook(Clone)"));
	}

	[Fact]
	public void RankAndCountsShowAtTheTopAndTheUpgradeRaisesThem()
	{
		var g = Mine(0, 1);
		Assert.Contains("Materials/num_1", Shown(g, "/mine/mine_top/range"));
		Assert.Contains("Materials/num_2", Shown(g, "/mine/mine_top/zomb_count1"));
		Assert.Null(Shown(g, "/mine/mine_top/zomb_count0"));
		Assert.Contains("Materials/num_5", Shown(g, "/mine/mine_top/zomb_count_all0"));
		Assert.Null(Shown(g, "/mine/icon_thong"));

		// As the shop's upgrade row does when it is bought.
		((mine)GameObject.Find("/mine").GetComponent(typeof(mine))).upgradeMine();
		g.Do("wait 0.1");
		Assert.Contains("fieldupgrade_effect/fieldupgrade_effect0001", g.Screen());
		Assert.Contains("Materials/num_2", Shown(g, "/mine/mine_top/range"));
		Assert.Contains("Materials/num_1", Shown(g, "/mine/mine_top/zomb_count_all0"));
		Assert.Contains("Materials/num_0", Shown(g, "/mine/mine_top/zomb_count_all1"));
		Assert.NotNull(Shown(g, "/mine/icon_thong"));
		Assert.NotNull(Shown(g, "/Main/propertiesBG2"));
		var saved = File.ReadAllText(Path.Combine(g.Data, "MineZombies.xml"));
		Assert.Contains("<rank>2</rank>", saved);
		Assert.Contains("<zombieMineMax>10</zombieMineMax>", saved);
		g.Do("wait 0.3");
		Assert.Contains("fieldupgrade_effect/fieldupgrade_effect0003", g.Screen());
	}

	[Fact]
	public void AToolThatPurifiesAMinerCountsOneShotWhateverTheBurns()
	{
		var g = Mine(5, 5);
		var s = GameGlobal.g_statistics;
		s.m_BurnCount[5] = 7;
		s.m_Income = 100000;
		var miner = Miner(Record(0));
		g.Do("tap /mine/icon_papaw");
		for (int i = 0; i < 400 && MineManager.g_mineScene.zombieCount > 1; i++)
		{
			g.Do("tap /mine/" + miner.name);
			for (int t = 0; t < 20 && MineManager.g_mineScene.zombieCount > 1; t++) g.Do("wait 0.1");
		}
		// While it is purified, a tap on its edge beside the purify picture starts nothing: the other miner stays.
		var at = Camera.main.WorldToScreenPoint(miner.transform.position);
		g.Do(string.Format("tap {0:0} {1:0}", at.x + 25, Screen.height - at.y), "wait 2");
		Assert.Equal(new[] { 1, 1 }, new[] { MineManager.g_mineScene.zombieCount, MineManager.g_mineScene.zombieMineCount });
		Assert.Equal(1, Stat(s.m_ShotCount, 5));
		Assert.Equal(7, Stat(s.m_BurnCount, 5));
	}

	[Fact]
	public void AMineLeftAndQuitComesBackWithTheWorkDoneWhileClosed()
	{
		var g = Battle(8, 11);
		MineManager.PlaceZombieInMine(Record(0));
		g.Do("quit");
		var output = GameRun.RunHost(g.Data, "wait 1\ntap /graveyard/enter_mine\nwait 3\nscreen\ntap /mine/icon_game\nwait 3\nquit\n", "--level 2");
		Assert.Contains("franklyn/mining/flank/franklyn_flank_mining_000", output);

		// Away for the work time: the saved work clock goes back by it.
		MineManager.g_mineScene = null;
		MineManager.LoadMineZombies();
		Record(0).lastTime = DateTime.Now.AddMinutes(-Record(0).produceTime);
		MineManager.SaveMineZombies();
		output = GameRun.RunHost(g.Data, "wait 1\ntap /graveyard/enter_mine\nwait 3\ntap /mine/icon_collect\nwait 0.1\nscreen\nquit\n", "--level 2");
		Assert.Contains("franklyn/goldbrick/franklyn_flank_goldbrick_000", output);
		Assert.Contains("interface/diggings/prompt", output);
		Assert.Contains("corpse/akuma/akuma_front", output);

		// A save cut short, as an interrupted write leaves it: the game goes on with a new rank 1 mine.
		var file = Path.Combine(g.Data, "MineZombies.xml");
		File.WriteAllText(file, File.ReadAllText(file).Substring(0, 200));
		g = new GameRun(g.Data, level: 2).Do("wait 1", "tap /graveyard/enter_mine", "wait 3");
		Assert.Contains("Materials/num_5", Shown(g, "/mine/mine_top/zomb_count_all0"));
		Assert.Equal(0, MineManager.g_mineScene.zombieCount);
		Assert.DoesNotContain(Player.Log, l => l.StartsWith("error:"));
	}
}
