using UnityEngine;

/// <summary>
/// The game-over panel. Each time it is shown it counts one finished game for the daily goals.
/// </summary>
public class ScoreEndGame : MonoBehaviour
{
	//本局获得的金币
	public int coins;

	void OnEnable ()
	{
		Daily.addTimes ();
	}

	/// <summary>
	/// Adds this run's coins once more.
	/// </summary>
	public void DoubleCoinCallBack ()
	{
		CoinManager.coin += coins;
		CoinManager.UpCoin ();
		if (FindObjectOfType<GUIManager> ()) {
			FindObjectOfType<GUIManager> ().UpdateTextCoin ();
		}
	}
}
