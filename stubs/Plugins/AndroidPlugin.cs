// Stand-in for the Android plugin (AndroidPlugin): the native share views (screenshot and task)
// and the store's rating page. It keeps what each view was given and prints what the phone would
// do.
using UnityEngine;

public static class AndroidPlugin
{
	/// <summary>The picture of the screenshot share view; "" when it is closed.</summary>
	public static string m_PicPath = "";
	/// <summary>Title and content of the task share view; null when it is closed.</summary>
	public static string[] m_TaskText = null;

	public static void createControl(string picPath)
	{
		m_PicPath = picPath;
		Player.Print("share view opened with " + picPath);
	}

	public static void createTSControl(string[] text)
	{
		m_TaskText = text;
		Player.Print("task share view opened: " + string.Join(" ", text));
	}

	public static void ShareSS()
	{
		Player.Print("share: " + m_PicPath);
	}

	public static void ShareTS()
	{
		Player.Print("share: " + string.Join(" ", m_TaskText));
	}

	public static void CloseSSView()
	{
		m_PicPath = "";
		Player.Print("share view closed");
	}

	public static void CloseTSView()
	{
		m_TaskText = null;
		Player.Print("task share view closed");
	}

	public static void IntroViewRate()
	{
		Player.Print("store rating page opened");
	}
}
