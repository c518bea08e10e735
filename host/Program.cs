// The start: plays the phone and the Unity player around the game (DESIGN.md section 5).
//   dotnet run --project host -- [--data DIR] [--screen 960x640] [--platform Android|IPhonePlayer] [--level N] [FILE]
// Commands, one a line, from FILE or standard input: wait S, tap X Y, tap /path, down X Y, move X Y, up X Y,
// type TEXT, screen, pause, resume, quit.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public class Host
{
	public Host(string data, int width, int height, RuntimePlatform platform)
	{
		Application.persistentDataPath = Path.GetFullPath(data);
		Directory.CreateDirectory(Application.persistentDataPath);
		UnityEngine.Screen.width = width;
		UnityEngine.Screen.height = height;
		Application.platform = platform;
	}

	// Starts level n; on the splash the phone's video player ends the video at once.
	public void Start(int level)
	{
		Player.LoadLevel(level);
		Player.Frame();
		var splash = GameObject.Find("/splash");
		if (level == 0 && splash != null) splash.SendMessage("OnVideoDismiss");
		Player.Frame();
	}

	// Runs one command; false after quit.
	public bool Run(string line)
	{
		var words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) return true;
		var arg = words.Length > 1 ? words[1] : "";
		switch (words[0])
		{
			case "wait": Player.Wait(Num(arg)); break;
			case "tap":
				var p = Point(arg);
				Player.SetMouse(p, true); Player.Frame();
				Player.SetMouse(p, false); Player.Frame();
				break;
			case "down": Player.SetMouse(Point(arg), true); Player.Frame(); break;
			case "move": Player.SetMouse(Point(arg), true); Player.Frame(); break;
			case "up": Player.SetMouse(Point(arg), false); Player.Frame(); break;
			case "type": GUI.TypeText(arg); Player.Frame(); break;
			case "screen": Console.Write(ScreenText()); break;
			case "pause": Player.Broadcast("OnApplicationPause", true); break;
			case "resume": Player.Broadcast("OnApplicationPause", false); Player.Frame(); break;
			case "quit":
				Player.Broadcast("OnApplicationPause", true);
				Player.Broadcast("OnApplicationQuit", null);
				return false;
			default: Player.Print("unknown command: " + line.Trim()); break;
		}
		return true;
	}

	// The text picture of the last frame: the level, the visible textured objects and the GUI calls.
	public static string ScreenText()
	{
		var text = new System.Text.StringBuilder();
		text.AppendLine("== screen: level " + Player.LoadedLevel + " ==");
		foreach (var line in Player.Visible()) text.AppendLine("  " + line);
		foreach (var c in GUI.Calls)
			text.AppendLine(string.Format("  gui {0} ({1:0},{2:0} {3:0}x{4:0}) {5}", c.Kind, c.Rect.x, c.Rect.y, c.Rect.width, c.Rect.height, c.Text));
		return text.ToString();
	}

	static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	// "X Y" in pixels from the top left, or "/path": the middle of that object on screen; given bottom-left.
	static Vector3 Point(string arg)
	{
		if (arg.StartsWith("/"))
		{
			var go = GameObject.Find(arg);
			if (go == null) { Player.Print("tap: no object " + arg); return new Vector3(-1, -1, 0); }
			var s = Camera.main.WorldToScreenPoint(go.transform.position);
			return new Vector3(s.x, s.y, 0);
		}
		var xy = arg.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
		return new Vector3(Num(xy[0]), UnityEngine.Screen.height - Num(xy[1]), 0);
	}

	static int Main(string[] args)
	{
		string data = "save", file = null;
		int width = 960, height = 640, level = 0;
		var platform = RuntimePlatform.Android;
		for (int i = 0; i < args.Length; i++)
		{
			switch (args[i])
			{
				case "--data": data = args[++i]; break;
				case "--screen":
					var wh = args[++i].Split('x');
					width = int.Parse(wh[0]); height = int.Parse(wh[1]);
					break;
				case "--platform": platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), args[++i]); break;
				case "--level": level = int.Parse(args[++i]); break;
				default: file = args[i]; break;
			}
		}
		Player.Output = Console.WriteLine;
		var host = new Host(data, width, height, platform);
		host.Start(level);
		var input = file == null ? Console.In : new StreamReader(file);
		string line;
		while ((line = input.ReadLine()) != null)
			if (!host.Run(line)) return 0;
		return 0;
	}
}
