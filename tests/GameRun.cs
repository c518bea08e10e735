using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

// Starts the game as the host does, in a data folder of the test's own, and reads what it did.
public class GameRun
{
	public readonly Host Host;
	public readonly string Data;

	// A new start: the statics that outlive a level load in one process are put back as a new process has them.
	public GameRun(string data = null, RuntimePlatform platform = RuntimePlatform.Android, int level = 0, int width = 960, int height = 640)
	{
		Data = data ?? Path.Combine(Path.GetTempPath(), "zombie-test-" + Path.GetRandomFileName());
		AppController.isLaunch = false;
		AppController.IntroViewPopup = false;
		GameConstants.isGlobleDateLoad = 0;
		GameGlobal.g_statistics = new Statistics();
		MineManager.g_mineScene = null;
		ZombieMainList.ZombieList.Clear();
		ZombieMainList.s_BulletList.Clear();
		ZombieMainList.s_SaveList.Clear();
		MineManager.zombieRemain = 20; MineManager.zombieRemainBig = 5; MineManager.zombieRemainMiddle = 5; MineManager.zombieRemainSmall = 10;
		BoolTips.isShowTips = false;
		mine.isOpenCollect = false;
		typeof(mine).GetField("hasDialog", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		Main.m_AddStoneNum = new int[5];
		Player.Log.Clear();
		Host = new Host(Data, width, height, platform);
		Host.Start(level);
	}

	// From the cover, as a player starts the battle.
	public static GameRun Battle(string data = null, int width = 960, int height = 640)
	{
		return new GameRun(data, level: 1, width: width, height: height).Do("wait 1", "tap /Cover/Start", "wait 3");
	}

	public GameRun Do(params string[] commands)
	{
		foreach (var c in commands) Host.Run(c);
		return this;
	}

	public string Screen() { return Host.ScreenText(); }
	public bool Printed(string text) { return Player.Log.Any(l => l.Contains(text)); }

	// Runs the host as its own process, as the README starts it; gives what it printed.
	public static string RunHost(string data, string commands, string options = "")
	{
		var root = AppContext.BaseDirectory;
		while (!File.Exists(Path.Combine(root, "Game.slnx"))) root = Path.GetDirectoryName(root);
		var dll = Path.Combine(AppContext.BaseDirectory, "Host.dll");
		var psi = new ProcessStartInfo("dotnet", "\"" + dll + "\" --data \"" + data + "\" " + options)
		{
			RedirectStandardInput = true, RedirectStandardOutput = true, WorkingDirectory = root
		};
		using (var p = Process.Start(psi))
		{
			p.StandardInput.Write(commands);
			p.StandardInput.Close();
			var output = p.StandardOutput.ReadToEnd();
			p.WaitForExit();
			return output;
		}
	}
}
