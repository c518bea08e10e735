// Stand-in for the analytics plugin (Umeng) behind Statistical. Nothing is sent anywhere; each event
// is printed.
using UnityEngine;

public static class Statistical
{
	public static void UmengBuyProperty(string eventId, string label)
	{
		Player.Print("umeng event " + eventId + ": " + label);
	}
}
