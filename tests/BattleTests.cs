/*
 * These xUnit tests drive a battle through GameRun commands (wait, tap a path or a point, press,
 * drag and release) and then compare the game's static state with the screen dump, where each line
 * holds an object's path, a space and its texture. Shown and Texture read numbers and textures
 * back from that dump, and Errors scans Player.Log. Several tests write the gold fields of
 * GameGlobal.g_statistics directly to reach a state quickly. One test swaps entries in
 * GameConstants' rate arrays and puts the original arrays back in a finally block, because those
 * arrays are static.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests
{
	/// <summary>
	/// This reads GameGlobal.g_statistics at each use, so a test always sees the object the current
	/// run holds, not one captured earlier.
	/// </summary>
	static Statistics Stat { get { return GameGlobal.g_statistics; } }

	// The number the digit planes prefix1..prefixN show on screen (1 is the units); a digit texture ends in
	// 0001..0009, or 0010 for 0.
	static int Shown(GameRun g, string prefix, int count)
	{
		// Trim removes any leading indentation so that StartsWith can match the path at the start
		// of the line.
		var lines = g.Screen().Split('\n').Select(l => l.Trim()).ToList();
		int n = 0;
		// Digits are read from the highest plane down to the units, so n grows most significant
		// first. For example, with textures ending 0001, 0010 and 0005 on prefix3, prefix2 and
		// prefix1, n goes 1, then 10, then 105.
		for (int i = count; i >= 1; i--)
		{
			// The space after the number keeps prefix1 from matching a longer name such as
			// prefix10. First throws if the plane is missing, which fails the test.
			var texture = lines.First(l => l.StartsWith(prefix + i + " ")).Split(' ')[1];
			n = n * 10 + int.Parse(texture.Substring(texture.Length - 2)) % 10;
		}
		return n;
	}

	static string Texture(GameRun g, string path)
	{
		return g.Screen().Split('\n').Select(l => l.Trim()).First(l => l.StartsWith(path + " ")).Split(' ')[1];
	}

	static bool Errors() { return Player.Log.Any(l => l.StartsWith("error:")); }

	[Fact]
	public void ZombiesComeInWavesAndWalkTheirRoutes_TheHudShowsGoldScoreLevelAndCountdown()
	{
		var g = GameRun.Battle().Do("wait 8");
		Assert.NotEmpty(ZombieMainList.ZombieList);
		var zombie = ZombieMainList.ZombieList[0];
		Assert.Contains("/graveyard/" + zombie.m_GameObject.name + " image/640x960/scene/corpse/", g.Screen());
		Assert.Contains("_flank_walk_000", Texture(g, "/graveyard/" + zombie.m_GameObject.name));
		var before = zombie.m_GameObject.transform.position;
		g.Do("wait 1");
		// A walking zombie covers more than one unit in a second.
		Assert.True(Vector3.Distance(before, zombie.m_GameObject.transform.position) > 1);

		// The gold display shows income minus consumption, not a separate balance.
		Assert.Equal(Stat.m_Income - Stat.m_Consume, Shown(g, "/Main/gold", 6));
		Assert.Equal(Stat.m_Score, Shown(g, "/graveyard/score", 8));
		Assert.Equal(1, Shown(g, "/graveyard/level", 2));
		Assert.Equal(60, Shown(g, "/Main/countdown", 2));
		Assert.Equal("image/640x960/scene/interface/graveyard/bullet_0001", Texture(g, "/Main/slingshot/slingshot_bullet"));
		Assert.False(Errors());
	}

	[Fact]
	public void AimAndShoot_EachShotCostsTheFortPlusOne_BulletsBounceAndEnd()
	{
		// The first zombies come 4 s after the start; the shots go before them.
		var g = GameRun.Battle().Do("tap /Main/add_bullet", "wait 0.7");
		Assert.Equal(1, Stat.m_CurFort);
		int consume = Stat.m_Consume;
		var bullets = new List<ZombieMainList.Bullet>();
		// The slingshot is held at one point for 45 moves. New bullets are collected after every
		// move, because a bullet leaves s_BulletList when it ends, so reading the list once at the
		// end would miss the early shots.
		g.Do("down 900 300");
		for (int i = 0; i < 45; i++)
		{
			g.Do("move 900 300");
			bullets.AddRange(ZombieMainList.s_BulletList.Where(b => !bullets.Contains(b)));
		}
		g.Do("up 900 300");
		Assert.True(FortHandle.shotAngle > 45 && FortHandle.shotAngle < 65);
		Assert.NotEqual(0, FortHandle.m_fortUp.transform.localEulerAngles.y);
		int shots = (int)Stat.m_FortCount[1];
		// Shots fired with fort 1 are counted at index 1 of m_FortCount.
		Assert.True(shots >= 2);
		Assert.Equal(shots, bullets.Count);
		// Fort 1 costs 2 coins a shot, so three shots would add 6 to m_Consume.
		Assert.Equal(consume + 2 * shots, Stat.m_Consume);

		g.Do("wait 8");
		Assert.Empty(ZombieMainList.s_BulletList);
		// A bullet with no explosion that is still in normal status hit nothing, and it must have
		// bounced more than three times before ending.
		var missed = bullets.Where(b => b.m_explosion == null && b.m_status == ZombieMainList.BS_NORMAL).ToList();
		Assert.All(missed, b => Assert.True(b.m_curhitCount > 3));
		Assert.False(Errors());
	}

	[Fact]
	public void AHitPurifiesAZombieOrCapturesIt()
	{
		var g = GameRun.Battle().Do("wait 6");
		int score = Stat.m_Score, income = Stat.m_Income, consume = Stat.m_Consume, caught = MineManager.g_mineScene.zombieCount;
		var hit = new List<ZombieMainList.ZombieNormal>();
		// Up to 40 tries: tap the first zombie, let every bullet finish, then check whether any
		// zombie from the list taken before the tap has left walking status.
		for (int i = 0; i < 40 && hit.Count == 0; i++)
		{
			// The list is copied before the tap, so zombies that are purified and removed can
			// still be found and checked.
			var zombies = ZombieMainList.ZombieList.ToList();
			if (zombies.Count > 0)
				g.Do("tap /graveyard/" + zombies[0].m_GameObject.name);
			g.Do("wait 0.6");
			while (ZombieMainList.s_BulletList.Count > 0)
				g.Do("wait 0.1");
			hit = zombies.Where(z => z.m_status != ZombieMainList.ZS_WALK).ToList();
		}
		// The battle starts on fort 0, which costs one coin a shot, so the rise in m_Consume
		// equals the number of shots.
		int shots = Stat.m_Consume - consume;
		var purified = hit.Where(z => z.m_status == ZombieMainList.ZS_DEATH).ToList();
		var captured = hit.Where(z => z.m_status == ZombieMainList.ZS_UPDATE).ToList();
		Assert.NotEmpty(hit);
		// Only purified zombies add HitScore by their type; captured ones raise the mine's zombie
		// count instead.
		Assert.Equal(score + purified.Sum(z => GameConstants.HitScore[z.m_ZombieType]), Stat.m_Score);
		Assert.Equal(caught + captured.Count, MineManager.g_mineScene.zombieCount);
		// The best shot counts the coins of the zombies it purified.
		Assert.Equal(purified.Sum(z => GameConstants.ZombieCoins[z.m_ZombieType]), Stat.m_OneFortGoldCount);
		// The coins reach m_Income only after this wait, although the best-shot count already held
		// them before it.
		g.Do("wait 5");
		Assert.Equal(income + purified.Sum(z => GameConstants.ZombieCoins[z.m_ZombieType]), Stat.m_Income);
		Assert.Equal(Stat.m_Score, Shown(g, "/graveyard/score", 8));
		// Gold equals income plus the coins minus m_Consume, and m_Consume is now consume plus
		// shots.
		Assert.Equal(income + purified.Sum(z => GameConstants.ZombieCoins[z.m_ZombieType]) - consume - shots, Shown(g, "/Main/gold", 6));
		// Unity's overloaded == makes a destroyed GameObject compare equal to null.
		Assert.All(hit, z => Assert.True(z.m_GameObject == null));
		Assert.False(Errors());
	}

	[Fact]
	public void TheWeaponButtonsChangeTheFortNeverPastWhatTheGoldPays()
	{
		var g = GameRun.Battle().Do("tap /Main/add_bullet", "wait 0.7");
		Assert.Equal(1, Stat.m_CurFort);
		Assert.EndsWith("slingshot2_up_0001", Texture(g, "/Main/slingshot/slingshot_up"));
		// From fort 1, the first subtract gives fort 0 and the second wraps round to fort 6.
		g.Do("tap /Main/subtract_bullet", "wait 0.7", "tap /Main/subtract_bullet", "wait 0.7");
		Assert.Equal(6, Stat.m_CurFort);
		// The bullet texture number is the fort plus one; fort 0 showed bullet_0001.
		Assert.EndsWith("bullet_0007", Texture(g, "/Main/slingshot/slingshot_bullet"));

		// Three coins pay for forts 0 to 2 only.
		Stat.m_Consume = Stat.m_Income - 3;
		// Adding from fort 6 wraps round to fort 0.
		g.Do("tap /Main/add_bullet", "wait 0.7");
		Assert.Equal(0, Stat.m_CurFort);
		// Subtracting from fort 0 now lands on fort 2, skipping forts 6 to 3, which the three
		// coins cannot pay for; adding from 2 skips them again and goes back to 0.
		g.Do("tap /Main/subtract_bullet", "wait 0.7");
		Assert.Equal(2, Stat.m_CurFort);
		g.Do("tap /Main/add_bullet", "wait 0.7");
		Assert.Equal(0, Stat.m_CurFort);
	}

	[Fact]
	public void WithTooLittleGoldAimingAsksForTheStore_NoGoesOnYesOpensTheShop_TheRefillAdds20AMinute()
	{
		var g = GameRun.Battle();
		// Setting consumption equal to income leaves zero gold.
		Stat.m_Consume = Stat.m_Income;
		int income = Stat.m_Income;
		// No aiming here, so no shot can pay coins in the meantime.
		g.Do("wait 61");
		Assert.Equal(income + 20, Stat.m_Income);
		// After the minute's refill, the display goes from 0 to 20.
		Assert.Equal(20, Shown(g, "/Main/gold", 6));
		Stat.m_Consume = Stat.m_Income;
		// The dialog slides down from above the screen.
		g.Do("wait 1", "tap 480 300", "wait 1.5");
		Assert.True(ZombieMainList.isPause);
		Assert.Contains(GUI.Calls, c => c.Kind == "label" && c.Text.StartsWith("金币不足"));
		Assert.NotNull(GameObject.Find("/graveyard/TipsYes"));
		g.Do("tap /graveyard/TipsNo", "wait 0.1");
		Assert.False(ZombieMainList.isPause);
		Assert.Null(GameObject.Find("/graveyard/TipsNo"));
		Assert.Empty(ZombieMainList.s_BulletList);
		// After no it keeps quiet for 2 s; then it asks again, and yes opens the shop.
		g.Do("wait 2.5", "tap 480 300", "wait 1.5", "tap /graveyard/TipsYes", "wait 0.5");
		Assert.NotNull(GameObject.Find("/shop"));
		Assert.Null(GameObject.Find("/graveyard/TipsYes"));
		// The zombies wait while the shop is open; closing it lets them walk on.
		Assert.True(ZombieMainList.isPause);
		g.Do("tap /shop/shop_close", "wait 0.5");
		Assert.False(ZombieMainList.isPause);

		// A press with no coins fires nothing when the next refill comes.
		Stat.m_Consume = Stat.m_Income;
		// If the press made before the refill had been kept, a shot would be fired and gold would
		// drop below 20.
		g.Do("wait 2.5", "tap 480 300", "wait 1.5", "tap /graveyard/TipsNo", "wait 61");
		Assert.Equal(20, Shown(g, "/Main/gold", 6));
		Assert.Empty(ZombieMainList.s_BulletList);
	}

	[Fact]
	public void AfterAMinuteWithoutAimingTheOperationTipShows()
	{
		// No tip appears after 50 s. The tap then restarts the count, so the tip is still hidden
		// 59 s after it and shows by 61 s.
		var g = GameRun.Battle().Do("wait 50");
		Assert.Null(GameObject.Find("/operation_tip(Clone)"));
		g.Do("tap 480 300", "wait 59");
		Assert.Null(GameObject.Find("/operation_tip(Clone)"));
		g.Do("wait 2");
		Assert.Contains("/operation_tip(Clone) image/640x960/scene/interface/graveyard/cn/remind_0001", g.Screen());
		// Any tap hides the tip again.
		g.Do("tap 480 300", "wait 0.1");
		Assert.Null(GameObject.Find("/operation_tip(Clone)"));
	}

	[Fact]
	public void AClearedWaveSweepsTheCloudAcrossChangesTheBackgroundAndStartsTheNextWave()
	{
		var g = GameRun.Battle();
		string background = Texture(g, "/graveyard/bg");
		var cloud = GameObject.Find("/graveyard/clood").transform;
		float hidden = cloud.position.x;
		// m_isQueue turns true once the next wave is queued, which ends the loop below.
		Assert.False(MainZombie.m_isQueue);
		// The timed wave ends after 360 s; its zombies hurry off, then the cloud crosses.
		g.Do("wait 350");
		Assert.Equal(background, Texture(g, "/graveyard/bg"));
		Assert.False(ZombieMainList.IsClear());
		bool crossed = false;
		// 350 s plus up to 60 one-second steps is enough to pass the 360 s end of the wave.
		for (int i = 0; i < 60 && !MainZombie.m_isQueue; i++)
		{
			g.Do("wait 1");
			// The cloud counts as crossed only when it is more than 10 units past its hidden place
			// while no zombie is left, so the sweep must come after the zombies leave.
			crossed |= cloud.position.x > hidden + 10 && ZombieMainList.ZombieList.Count == 0;
		}
		Assert.True(crossed);
		Assert.True(MainZombie.m_isQueue);
		Assert.NotEqual(background, Texture(g, "/graveyard/bg"));
		// Afterwards the cloud is back at its hidden place, to three decimal places.
		Assert.Equal(hidden, cloud.position.x, 3);
		g.Do("wait 3");
		Assert.NotEmpty(ZombieMainList.ZombieList);
		// Every walking speed is reset to 1 once the hurrying zombies are gone.
		Assert.All(ZombieMainList.s_speeds, s => Assert.Equal(1f, s));
		Assert.False(Errors());
	}

	[Fact]
	public void AHitTakesTheFortsHitPointsThenCatchesOrPurifies()
	{
		// The static arrays are cloned before they are changed, so the finally block can restore
		// them even when an assertion fails, and other tests see the original rates.
		var catchRate = (float[])GameConstants.CatchRate.Clone();
		var purifyRate = (float[])GameConstants.PurifyRate.Clone();
		var purifyRateAdd = (float[])GameConstants.PurifyRateAdd.Clone();
		try
		{
			// With every chance at 0, a hit only removes HitHP[2] hit points and the zombie keeps
			// walking.
			GameConstants.CatchRate[3] = 0;
			GameConstants.PurifyRate[3] = 0;
			GameConstants.PurifyRateAdd[3] = 0;
			var zombie = Zombie(3, 40);
			zombie.Hit(2);
			Assert.Equal(40 - GameConstants.HitHP[2], zombie.m_HP);
			Assert.Equal(ZombieMainList.ZS_WALK, zombie.m_status);
			// Each hit point lost adds PurifyRateAdd to the purify chance: 2 lost make 1.2.
			GameConstants.PurifyRateAdd[3] = 0.6f;
			zombie = Zombie(3, 40);
			zombie.Hit(1);
			Assert.Equal(ZombieMainList.ZS_DEATH, zombie.m_status);
			// No hit points left: purified.
			GameConstants.PurifyRateAdd[3] = 0;
			zombie = Zombie(3, 2);
			zombie.Hit(2);
			Assert.Equal(ZombieMainList.ZS_DEATH, zombie.m_status);
			// The fort's CatchRateMuti raises the catch chance: 1 x 1.1.
			GameConstants.CatchRate[3] = 1;
			zombie = Zombie(3, 2);
			zombie.Hit(1);
			Assert.Equal(ZombieMainList.ZS_UPDATE, zombie.m_status);
		}
		finally
		{
			GameConstants.CatchRate = catchRate;
			GameConstants.PurifyRate = purifyRate;
			GameConstants.PurifyRateAdd = purifyRateAdd;
		}
	}

	/// <summary>
	/// This builds a bare ZombieNormal with only a type, hit points and walking status, so Hit can
	/// be tested without running a battle.
	/// </summary>
	static ZombieMainList.ZombieNormal Zombie(int type, float hp)
	{
		var zombie = new ZombieMainList.ZombieNormal();
		zombie.m_ZombieType = type;
		zombie.m_HP = hp;
		zombie.m_status = ZombieMainList.ZS_WALK;
		return zombie;
	}

	// Two trips to the mine and back on the third background: the walking zombies come back each time, and the
	// background stays.
	[Fact]
	public void TripsToTheMineKeepTheWalkingZombiesAndTheBackground()
	{
		var g = GameRun.Battle();
		var graveyard = (Graveyard)GameObject.Find("/graveyard").GetComponent(typeof(Graveyard));
		string third = "image/640x960/scene/interface/graveyard/bg/map_0003";
		// StartTransformBG is called again each second until the background is map_0003, up to 300
		// tries.
		for (int i = 0; i < 300 && Texture(g, "/graveyard/bg") != third; i++)
		{
			graveyard.StartTransformBG();
			g.Do("wait 1");
		}
		Assert.Equal(third, Texture(g, "/graveyard/bg"));
		g.Do("wait 6");
		for (int trip = 0; trip < 2; trip++)
		{
			// The keys are type and route. Each one is removed from the returned list once, so
			// duplicates must come back as often as they left, while extra new zombies are
			// allowed.
			var walking = ZombieMainList.ZombieList.Select(z => z.m_ZombieType + "/" + z.m_RouteType).OrderBy(k => k).ToList();
			Assert.NotEmpty(walking);
			g.Do("tap /graveyard/enter_mine", "wait 4");
			Assert.NotNull(GameObject.Find("/mine"));
			// No zombie walks while the mine is open.
			Assert.Empty(ZombieMainList.ZombieList);
			g.Do("tap /mine/icon_game", "wait 4");
			var back = ZombieMainList.ZombieList.Select(z => z.m_ZombieType + "/" + z.m_RouteType).ToList();
			foreach (var kind in walking)
				Assert.True(back.Remove(kind), kind);
			Assert.Equal(third, Texture(g, "/graveyard/bg"));
		}
		Assert.False(Errors());
	}
}
