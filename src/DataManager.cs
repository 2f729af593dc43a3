using UnityEngine;

/// <summary>
/// Instance is set in Awake. The count of x2-coin rewards is saved under x2CoinsKey.
/// </summary>
public class DataManager : MonoBehaviour
{
	public const string x2CoinsKey = "x2CoinsKey";

	public static DataManager Instance;

	void Awake ()
	{
		Instance = this;
	}

	public void AddX2Coins (int value)
	{
		PlayerPrefs.SetInt (x2CoinsKey, PlayerPrefs.GetInt (x2CoinsKey, 0) + value);
	}
}
