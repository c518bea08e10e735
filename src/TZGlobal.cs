using System;

/// <summary>
/// Coins the game produces while it is away: 10 coins each 15 minutes, until the unspent balance
/// (income minus consume) reaches 200.
/// </summary>
[Serializable]
public class TZGlobal
{
	public const int DefaultProduceCoinTime = 15;
	public const int DefaultProduceCoinCount = 10;
	public const int MaxProduceCoinCount = 200;
}
