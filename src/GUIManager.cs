/*
 * Writes CoinManager.coin into coinText at Start, and again each time a coin-changing script calls
 * UpdateTextCoin.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUIManager : MonoBehaviour
{
	//金币
	public Text coinText;

	void Start ()
	{
		UpdateTextCoin ();
	}

	public void UpdateTextCoin ()
	{
		coinText.text = CoinManager.coin.ToString ();
	}
}
