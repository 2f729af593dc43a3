using UnityEngine;

/// <summary>
/// One vehicle of a shop page, a direct child of its PageItem. Its unlock is stored under
/// unlockedKey plus id.
/// </summary>
public class ItemVehicleScript : MonoBehaviour
{
	public const string unlockedKey = "unlockedKey";
	//当前驾驶的车辆
	public const string curVehicleKey = "curVehicleKey";

	public int id;
	public int price;
	public int VedioPrice;

	public bool unlocked {
		get {
			return PlayerPrefs.GetInt (unlockedKey + id.ToString (), 0) == 1;
		}
		set {
			PlayerPrefs.SetInt (unlockedKey + id.ToString (), value ? 1 : 0);
		}
	}

	/// <summary>
	/// free: each video counts one on the page, and the video that fills the count unlocks this
	/// vehicle and starts the count again. Otherwise the price is paid in coins.
	/// </summary>
	public void ClickUnlockFor (bool free)
	{
		if (free) {
			FindObjectOfType<ButtonAD> ().OnClick (() => {
				PageItem page = transform.parent.GetComponent<PageItem> ();
				page.VedioTimes += 1;
				if (page.isVedioTimesFull) {
					unlocked = true;
					page.VedioTimes = 0;
				}
				page.UpdateStatus ();
			});
		} else if (CoinManager.coin >= price) {
			CoinManager.coin -= price;
			CoinManager.UpCoin ();
			FindObjectOfType<GUIManager> ().UpdateTextCoin ();
			unlocked = true;
		} else {
			FindObjectOfType<TIP> ().ShowMessage ("金币不足");
		}
	}

	public void SelectVehicle ()
	{
		PlayerPrefs.SetInt (curVehicleKey, id);
	}
}
