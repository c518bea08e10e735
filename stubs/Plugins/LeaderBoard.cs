// Stand-in for the leaderboard plugin (OpenFeint / Game Center) and the app store purchase behind
// LeaderBoard. The store always answers unpaid, by sending BuyGoldFaild to the shop; a paid answer
// (BuyGoldSuccess) comes only from a test's own call.
using UnityEngine;

public static class LeaderBoard
{
	/// <summary>Whether the leaderboard view is showing.</summary>
	public static bool m_Showing = false;
	/// <summary>The last score submitted.</summary>
	public static int m_Score = 0;
	/// <summary>The shop row of the last purchase asked for.</summary>
	public static int m_BuyIndex = -1;

	public static void ShowLeaderView()
	{
		m_Showing = true;
		Player.Print("leaderboard shown");
	}

	public static void HintLeaderView()
	{
		// The cover hides the view every frame while its menu slides; only a showing view closes.
		if (!m_Showing)
			return;
		m_Showing = false;
		Player.Print("leaderboard hidden");
	}

	public static void OpenOpenFeintLeader()
	{
		Player.Print("OpenFeint leaderboard opened");
	}

	public static void SubmitScore(int score)
	{
		m_Score = score;
		Player.Print("score " + score + " submitted");
	}

	public static void BuyGold(int cellIndex)
	{
		m_BuyIndex = cellIndex;
		Player.Print("store: buy gold row " + cellIndex + ": unpaid");
		GameObject.Find("/shop").SendMessage("BuyGoldFaild");
	}
}
