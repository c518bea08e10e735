// Stand-in for the iPhone share plugin (Share): screenshot and task sharing to Facebook, Twitter,
// Sina and QQ. It keeps the open share view, the task text and the screenshot, and prints each share
// the phone would post.
using UnityEngine;

public static class Share
{
	/// <summary>The open share view: 0 the screenshot share, 1 the task share, -1 none.</summary>
	public static int m_Control = -1;
	public static string m_TaskTitle = "";
	public static string m_TaskContent = "";
	/// <summary>The file Screenshot wrote.</summary>
	public static string m_ScreenshotPath = "";

	public static void IniShare()
	{
		Player.Print("share ready");
	}

	public static void Screenshot()
	{
		Texture2D p = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
		p.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0, false);
		p.Apply();
		byte[] bytes = p.EncodeToPNG();
		Object.Destroy(p);
		m_ScreenshotPath = Application.persistentDataPath + "/ShareScreenshot.png";
		System.IO.File.WriteAllBytes(m_ScreenshotPath, bytes);
		Player.Print("screenshot " + m_ScreenshotPath);
	}

	public static void SetTaskText(string title, string content)
	{
		m_TaskTitle = title;
		m_TaskContent = content;
	}

	public static void CreateControl(int kind)
	{
		m_Control = kind;
		Player.Print("share view " + kind + " opened");
	}

	public static void CleanUp(int kind)
	{
		if (m_Control == kind)
			m_Control = -1;
		Player.Print("share view " + kind + " closed");
	}

	public static void ShareToFacebook()
	{
		Post("facebook");
	}

	public static void ShareToTwiter()
	{
		Post("twitter");
	}

	public static void ShareToSina()
	{
		Post("sina");
	}

	public static void ShareToQQ()
	{
		Post("qq");
	}

	private static void Post(string site)
	{
		if (m_Control == 1)
			Player.Print("share to " + site + ": " + m_TaskTitle + " " + m_TaskContent);
		else
			Player.Print("share to " + site + ": " + m_ScreenshotPath);
	}
}
