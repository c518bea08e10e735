/*
 * Drives the shop through GameRun, opened either from the battle's recharge button or from the
 * mine's shop icon. Rows, buy buttons and dialogs are tapped by design pixel. Results are read
 * from the screen dump's "gui" lines, the statistics, PlayerPrefs and the mine XML. Saved builds a
 * data folder with a chosen income, level, experience and mine rank, and MineShop reaches the full
 * shop from it. Paid is what answers a store purchase as paid.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The shop (issue 6): opened from the mine's shop icon (the full shop) and from the battle's recharge button
// (recharge only). Its rows, buttons and dialogs are drawn by the GUI, so the taps go to their design pixels
// (960 x 640): rows 55 apart from y 58, an open row's buy button at x 725, the dialog's yes / no / single OK.
public class ShopTests
{
	const string Yes = "361 369", No = "571 369", Ok = "470 369";
	/// <summary>
	/// Taps 30 pixels below a closed row's top, e.g. row 2 at 88 + 110 = 198.
	/// </summary>
	static string Row(int i) { return "150 " + (88 + 55 * i); }
	/// <summary>
	/// The opened row i has its buy button at y 185 + 55i, e.g. 240 for row 1; the upgrade and
	/// style rows use other y values.
	/// </summary>
	static string BuyOfOpenRow(int i) { return "725 " + (185 + 55 * i); }

	// A saved game: the statistics slots the game keeps as PlayerPrefs "Key_<slot>" (75 income, 9 player level,
	// 104 experience, which sets the level again) and the mine's rank in its XML file.
	static string Saved(int income, int level = 1, int experience = 0, int rank = 1)
	{
		var data = Path.Combine(Path.GetTempPath(), "zombie-test-" + Path.GetRandomFileName());
		Directory.CreateDirectory(data);
		File.WriteAllLines(Path.Combine(data, "PlayerPrefs.txt"), new[] { "i\tKey_75\t" + income, "i\tKey_9\t" + level, "i\tKey_104\t" + experience });
		// The caps grow with rank: rank 2 gives 20 zombies, 10 cages and 10 mine places.
		File.WriteAllText(Path.Combine(data, "MineZombies.xml"), "<?xml version=\"1.0\" encoding=\"utf-8\"?><MineScene><zombieMax>" + rank * 10 +
			"</zombieMax><zombieCageMax>" + rank * 5 + "</zombieCageMax><zombieMineMax>" + rank * 5 + "</zombieMineMax><rank>" + rank + "</rank></MineScene>");
		return data;
	}

	// The battle, then the mine, then the mine's shop icon: the full shop, on its item tab.
	static GameRun MineShop(string data = null, int width = 960, int height = 640)
	{
		// The waits let the mine scene load before its shop icon is tapped, and then let the shop
		// open.
		return GameRun.Battle(data, width, height).Do("tap /graveyard/enter_mine", "wait 3", "tap /mine/icon_shop", "wait 0.5");
	}

	static Statistics Stat { get { return GameGlobal.g_statistics; } }
	/// <summary>
	/// The counters are UnityScript arrays whose elements come back as objects, so each one is
	/// converted to int.
	/// </summary>
	static int Count(UnityScript.Lang.Array counts, int i) { return Convert.ToInt32(counts[i]); }
	static string[] Gui(GameRun g) { return g.Screen().Split('\n').Where(l => l.StartsWith("  gui ")).ToArray(); }
	static bool Shows(GameRun g, string text) { return Gui(g).Any(l => l.EndsWith(" " + text)); }
	/// <summary>
	/// Returns the text inside the first parentheses of the matching line, e.g. "188,136 150x60"
	/// for x, y, width and height.
	/// </summary>
	static string Rect(GameRun g, string text) { return Gui(g).First(l => l.EndsWith(" " + text)).Split('(', ')')[1]; }
	/// <summary>
	/// Sends BuyGoldSuccess to the shop object to mark the pending purchase paid, then waits for
	/// the redraw.
	/// </summary>
	static void Paid(GameRun g) { GameObject.Find("/shop").SendMessage("BuyGoldSuccess"); g.Do("wait 0.2"); }
	static bool Errors() { return Player.Log.Any(l => l.StartsWith("error:")); }

	[Fact]
	public void OpenTheShopFromTheMineAndFromTheRechargeButton_AndCloseIt_TheZombiesWaitWhileItIsOpen()
	{
		// The 8 seconds let the first zombie appear, so ZombieList[0] exists.
		var g = GameRun.Battle().Do("wait 8");
		var zombie = ZombieMainList.ZombieList[0].m_GameObject.transform;
		// The recharge button opens the recharge list alone, with a back icon and no style switch.
		g.Do("tap /Main/enter_recharge", "wait 0.5");
		Assert.True(Shows(g, "300G") && Shows(g, "神圣石头"));
		Assert.False(Shows(g, "能量石头"));
		Assert.Contains("cn/icon_back1_0001", g.Screen());
		Assert.DoesNotContain("icon_changestyle", g.Screen());
		// The zombie holds still for 2 seconds while the shop is open and has moved within a
		// second of closing it.
		var at = zombie.position;
		g.Do("wait 2");
		Assert.Equal(at, zombie.position);
		g.Do("tap /shop/shop_close", "wait 0.5");
		Assert.Null(GameObject.Find("/shop"));
		Assert.False(Shows(g, "300G"));
		g.Do("wait 1");
		Assert.NotEqual(at, zombie.position);

		g.Do("tap /graveyard/enter_mine", "wait 3", "tap /mine/icon_shop", "wait 0.5");
		// The counter is 1 after two openings, so the recharge button's opening is not counted.
		Assert.Equal(1, Stat.m_EnterShopCount);
		Assert.True(Shows(g, "能量石头") && Shows(g, "升级矿场"));
		// shop_recharge and shop_change each switch to their own list, and a second tap returns to
		// the items.
		g.Do("tap /shop/shop_recharge", "wait 0.2");
		Assert.True(Shows(g, "300G"));
		Assert.False(Shows(g, "能量石头"));
		g.Do("tap /shop/shop_recharge", "wait 0.2", "tap /shop/shop_change", "wait 0.2");
		Assert.True(Shows(g, "中式风格"));
		Assert.False(Shows(g, "能量石头"));
		g.Do("tap /shop/shop_change", "wait 0.2");
		Assert.True(Shows(g, "能量石头"));
		g.Do("tap /shop/shop_close", "wait 0.5");
		Assert.Null(GameObject.Find("/shop"));
		g.Do("tap /mine/icon_book", "wait 0.5");
		Assert.NotNull(GameObject.Find("/mine/MagicBook(Clone)"));
	}

	[Fact]
	public void RowsOpenAndCloseWithATap_AndTheListScrollsWithADrag()
	{
		var g = GameRun.Battle().Do("tap /Main/enter_recharge", "wait 0.5");
		Assert.False(Shows(g, "少量启动资金，祝你好运"));
		// Opening row 0 adds 70 pixels below it: the 650G row moves from y 136 to 206, and back
		// when the row is closed.
		Assert.Equal("188,136 150x60", Rect(g, "650G"));
		g.Do("tap " + Row(0), "wait 0.2");
		Assert.Equal("116,145 550x60", Rect(g, "少量启动资金，祝你好运"));
		Assert.Contains("gui texture (675,161 100x49) image/640x960/scene/interface/diggings/cn/icon_buy_0001", g.Screen());
		Assert.Equal("188,206 150x60", Rect(g, "650G"));
		g.Do("tap " + Row(0), "wait 0.2");
		Assert.False(Shows(g, "少量启动资金，祝你好运"));
		Assert.Equal("188,136 150x60", Rect(g, "650G"));

		Assert.False(Shows(g, "22000G"));
		// An upward drag of 150 pixels scrolls the list so that 22000G shows and 300G is gone. The
		// drag back down returns it to the top.
		g.Do("down 500 350", "move 500 300", "move 500 250", "move 500 200", "up 500 200", "wait 0.2");
		Assert.Equal("188,151 150x60", Rect(g, "3000G"));
		Assert.True(Shows(g, "22000G"));
		Assert.False(Shows(g, "300G"));
		g.Do("down 500 100", "move 500 300", "move 500 380", "up 500 380", "wait 0.2");
		Assert.Equal("188,136 150x60", Rect(g, "650G"));
	}

	[Fact]
	public void BuyAStoneWithGold_ThePowerStoneAlsoAddsPower()
	{
		var g = MineShop(Saved(income: 1000));
		int power = Stat.m_PowerValue, gold = Stat.m_GoldCount;
		// Row 0's stone costs 200 gold and adds 20 power; row 1's costs 100 and adds none, hence
		// gold - 300 and power + 20 after both.
		g.Do("tap " + Row(0), "wait 0.2", "tap " + BuyOfOpenRow(0), "wait 0.2");
		Assert.True(Shows(g, "能量石头") && Shows(g, "确定购买？"));
		Assert.Equal(0, Count(Stat.m_BuyTool1Count, 0));
		g.Do("tap " + Yes, "wait 0.2");
		Assert.Equal(1, Count(Stat.m_BuyTool1Count, 0));
		Assert.Equal(gold - 200, Stat.m_GoldCount);
		Assert.Equal(power + 20, Stat.m_PowerValue);
		Assert.True(Shows(g, "购买成功"));
		Assert.True(g.Printed("umeng event utility: 购买能量石头的次数"));
		g.Do("tap " + Ok, "wait 0.2");
		Assert.False(Shows(g, "购买成功"));

		g.Do("tap " + Row(0), "wait 0.2", "tap " + Row(1), "wait 0.2", "tap " + BuyOfOpenRow(1), "wait 0.2", "tap " + Yes, "wait 0.2");
		Assert.Equal(1, Count(Stat.m_BuyTool1Count, 1));
		Assert.Equal(gold - 300, Stat.m_GoldCount);
		Assert.Equal(power + 20, Stat.m_PowerValue);
		Assert.False(Errors());
	}

	[Fact]
	public void WithoutEnoughGoldTheDialogOffersToRecharge_NoOrOkLeaveTheGoldAsItWas()
	{
		var g = MineShop(Saved(income: 600));
		// Income 600 is short of row 2's price, so the dialog offers a recharge.
		g.Do("tap " + Row(2), "wait 0.2", "tap " + BuyOfOpenRow(2), "wait 0.2");
		Assert.True(Shows(g, "现有资金不足哦,快充值吧"));
		g.Do("tap " + No, "wait 0.2");
		Assert.False(Shows(g, "现有资金不足哦,快充值吧"));
		Assert.True(Shows(g, "冰晶石头"));
		// Yes on that dialog switches to the recharge list and buys nothing.
		g.Do("tap " + BuyOfOpenRow(2), "wait 0.2", "tap " + Yes, "wait 0.2");
		Assert.True(Shows(g, "300G"));
		Assert.False(Shows(g, "冰晶石头"));
		Assert.Equal(0, Count(Stat.m_BuyTool1Count, 2));
		Assert.Equal(600, Stat.m_GoldCount);
	}

	[Fact]
	public void UpgradeTheMineFromItsRow()
	{
		var g = MineShop(Saved(income: 9000, level: 4, experience: 1600));
		// The upgrade row's button is at y 303, not at the 405 that BuyOfOpenRow(4) would give.
		g.Do("tap " + Row(4), "wait 0.2", "tap 725 303", "wait 0.2");
		Assert.True(Shows(g, "升级矿场需要消耗 8000 金币，是否确认升级？"));
		g.Do("tap " + Yes, "wait 0.1");
		Assert.Equal(2, MineManager.g_mineScene.rank);
		// The upgrade costs 8000: 9000 - 8000 leaves 1000.
		Assert.Equal(1000, Stat.m_GoldCount);
		Assert.DoesNotContain("/shop/shop_bg_down", g.Screen());
		Assert.Contains("/mine/Plane image/640x960/scene/interface/diggings/fieldupgrade_effect/", g.Screen());
		// The wait lets the upgrade effect finish before the success dialog appears.
		g.Do("wait 1.5");
		Assert.True(Shows(g, "升级成功") && Shows(g, "12000"));
		Assert.Contains("<rank>2</rank>", File.ReadAllText(Path.Combine(g.Data, "MineZombies.xml")));
		g.Do("tap " + Ok, "wait 0.2");
		Assert.False(Shows(g, "升级成功"));
		Assert.False(Errors());
	}

	[Fact]
	public void TheUpgradeNeedsThePlayerLevelFirstAndThenItsPrice()
	{
		// The level check comes first: level 3 fails even with 9000 gold. At level 4, 7000 gold
		// fails on the price, and nothing changes.
		var g = MineShop(Saved(income: 9000, level: 3, experience: 1000));
		g.Do("tap " + Row(4), "wait 0.2", "tap 725 303", "wait 0.2");
		Assert.True(Shows(g, "你的等级不足，无法升级！"));
		g.Do("tap " + Ok, "wait 0.2");

		g = MineShop(Saved(income: 7000, level: 4, experience: 1600));
		g.Do("tap " + Row(4), "wait 0.2", "tap 725 303", "wait 0.2");
		Assert.False(Shows(g, "你的等级不足，无法升级！"));
		Assert.True(Shows(g, "金币不足，无法升级！"));
		g.Do("tap " + Ok, "wait 0.2");
		Assert.Equal(1, MineManager.g_mineScene.rank);
		Assert.Equal(7000, Stat.m_GoldCount);
	}

	[Fact]
	public void AtMineRankFourTheListHasNoUpgradeRow_AndComingBackFromRechargeItSitsAsBefore()
	{
		// At rank 4 the list has only the four stone rows. Their positions are kept so they can be
		// compared after a trip to the recharge list, scrolled to its end.
		var g = MineShop(Saved(income: 200, rank: 4));
		Assert.False(Shows(g, "升级矿场"));
		var rows = new[] { "能量石头", "英雄石头", "冰晶石头", "硫磺石头" }.Select(t => Rect(g, t)).ToArray();
		Assert.Equal("188,303 150x60", rows[3]);
		g.Do("tap /shop/shop_recharge", "wait 0.2", "down 500 350", "move 500 250", "move 500 150", "up 500 150", "wait 0.2");
		Assert.True(Shows(g, "50000G"));
		g.Do("tap /shop/shop_recharge", "wait 0.2");
		Assert.Equal(rows, new[] { "能量石头", "英雄石头", "冰晶石头", "硫磺石头" }.Select(t => Rect(g, t)).ToArray());
		Assert.False(Errors());

		// The last upgrade, on a screen twice as large: the row goes, and the others sit as above, scaled.
		g = MineShop(Saved(income: 16000, level: 10, experience: 8000, rank: 3), 1920, 1280);
		g.Do("tap 300 616", "wait 0.2", "tap 1450 606", "wait 0.2", "tap 722 738", "wait 2", "tap 940 738", "wait 0.2");
		Assert.Equal(4, MineManager.g_mineScene.rank);
		Assert.Equal("376,276 300x120", Rect(g, "能量石头"));
		Assert.Equal("376,606 300x120", Rect(g, "硫磺石头"));
		Assert.Contains(Gui(g), l => l.EndsWith("/icon_close_0001"));
	}

	[Fact]
	public void Styles_BuyOneThenUseOrStopUsingIt_BothAreSavedAndShownSoAtTheNextStart()
	{
		var data = Saved(income: 1500);
		var g = MineShop(data).Do("tap /shop/shop_change", "wait 0.2", "tap " + Row(2), "wait 0.2", "tap 725 295", "wait 0.2");
		Assert.True(Shows(g, "中式风格") && Shows(g, "确定购买？"));
		// Yes spends 1000 of the 1500 and saves stylebuy1, and the button then reads use.
		g.Do("tap " + Yes, "wait 0.2");
		Assert.Equal(1, PlayerPrefs.GetInt("stylebuy1"));
		Assert.Equal(500, Stat.m_GoldCount);
		Assert.False(Shows(g, "确定购买？"));
		Assert.Contains("gui texture (675,271 100x49) image/640x960/scene/interface/diggings/cn/icon_use_0001", g.Screen());
		// Use sets styleuse1 to 1 at no cost, and the button turns to unequip.
		g.Do("tap 725 295", "wait 0.2");
		Assert.Equal(1, PlayerPrefs.GetInt("styleuse1"));
		Assert.Contains("cn/icon_unequip_0001", g.Screen());
		Assert.Equal(500, Stat.m_GoldCount);
		// The last style costs its own price, not the mine upgrade's.
		g.Do("tap " + Row(2), "wait 0.2", "tap " + Row(4), "wait 0.2", "tap 725 303", "wait 0.2");
		Assert.True(Shows(g, "现有资金不足哦,快充值吧"));

		// A new run on the same folder shows the style still in use; unequipping saves styleuse1
		// as 0 and keeps it bought.
		g = MineShop(data).Do("tap /shop/shop_change", "wait 0.2", "tap " + Row(2), "wait 0.2");
		Assert.Contains("gui texture (675,271 100x49) image/640x960/scene/interface/diggings/cn/icon_unequip_0001", g.Screen());
		g.Do("tap 725 295", "wait 0.2");
		Assert.Equal(0, PlayerPrefs.GetInt("styleuse1"));
		Assert.Contains("gui texture (675,271 100x49) image/640x960/scene/interface/diggings/cn/icon_use_0001", g.Screen());
		Assert.Equal(1, PlayerPrefs.GetInt("stylebuy1"));
	}

	[Fact]
	public void Recharge_TheStoreAnswersUnpaid_SoTheShopShowsItsFailureAndNoCoinsAreAdded()
	{
		var g = GameRun.Battle().Do("tap /Main/enter_recharge", "wait 0.5", "tap " + Row(1), "wait 0.2", "tap " + BuyOfOpenRow(1), "wait 0.2");
		Assert.True(Shows(g, "650G") && Shows(g, "确定购买？"));
		int income = Stat.m_Income;
		// Without Paid, the store logs the row as unpaid and the shop shows its failure, with
		// income unchanged.
		g.Do("tap " + Yes, "wait 0.2");
		Assert.True(g.Printed("store: buy gold row 1: unpaid"));
		Assert.True(Shows(g, "购买失败"));
		Assert.Equal(income, Stat.m_Income);
		g.Do("tap " + Ok, "wait 0.2");
		Assert.False(Shows(g, "购买失败"));

		// Only the test's own call answers paid, as the store would.
		g.Do("tap " + BuyOfOpenRow(1), "wait 0.2", "tap " + Yes, "wait 0.2");
		// Paid marks the second try as paid, adding row 1's 650 to income.
		Paid(g);
		Assert.True(Shows(g, "购买成功"));
		Assert.Equal(income + 650, Stat.m_Income);
	}

	[Fact]
	public void ThePaidSacredStoneRowGivesAStoneAndNoCoins()
	{
		var g = GameRun.Battle().Do("tap /Main/enter_recharge", "wait 0.5", "tap " + Row(2), "wait 0.2", "tap " + BuyOfOpenRow(2), "wait 0.2");
		int income = Stat.m_Income;
		g.Do("tap " + Yes, "wait 0.2");
		Paid(g);
		// Row 2's purchase adds one to slot 4 of the stone counters and no income; row 3's adds
		// 1800.
		Assert.Equal(1, Count(Stat.m_BuyTool1Count, 4));
		Assert.Equal(income, Stat.m_Income);
		g.Do("tap " + Ok, "wait 0.2", "tap " + Row(2), "wait 0.2", "tap " + Row(3), "wait 0.2", "tap " + BuyOfOpenRow(3), "wait 0.2");
		g.Do("tap " + Yes, "wait 0.2");
		Paid(g);
		Assert.Equal(income + 1800, Stat.m_Income);
	}
}
