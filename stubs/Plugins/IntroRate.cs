// Stand-in for the iPhone rate-the-app plugin (IntroRate). The phone shows its rating dialog; the
// player's answer would come back as a message to AppController, which this stand-in never sends.
using UnityEngine;

public static class IntroRate
{
	public static void IntroRateView()
	{
		Player.Print("rate view shown");
	}
}
