using UnityEngine;

/// <summary>
/// The player's coins, read from PlayerPrefs when the class is first used. UpCoin saves them.
/// </summary>
public class CoinManager
{
	public const string coinKey = "coinKey";

	public static int coin = PlayerPrefs.GetInt (coinKey, 0);

	public static void UpCoin ()
	{
		PlayerPrefs.SetInt (coinKey, coin);
	}
}
