/*
 * One vehicle page whose buttons unlock a random still-locked vehicle on the page, either with
 * coins or through ClickUnlockFor(true) for the vedio button. The labels show the fourth vehicle's
 * coin price and this page's VedioTimes count against that vehicle's VedioPrice.
 */
using UnityEngine;
using UnityEngine.UI;
public class PageItem:MonoBehaviour
{
	public const string VedioKey= "VedioKey";
	//index
	public int index;
	//group coin
	public Button coin;
	//group vedio
	public Button vedio;
	public ItemVehicleScript[] itemVehicleScripts;



	public int VedioTimes{
		get{
			return PlayerPrefs.GetInt(VedioKey+index.ToString(),0);
		}
		set{
			PlayerPrefs.SetInt(VedioKey+index.ToString(),value);
		}
	}
	public bool isVedioTimesFull{
		get{
			return VedioTimes == itemVehicleScripts[3].VedioPrice;
		}
	}

	//设置观看不同状态下的
	public void UpdateStatus()
	{
		vedio.GetComponentInChildren<Text>().text = VedioTimes.ToString()+" / "+itemVehicleScripts[3].VedioPrice.ToString();
	}
	void Start()
	{
		// Replaces any Inspector list with the child components; at least four are needed, because
		// index 3 is read right after.
		itemVehicleScripts = transform.GetComponentsInChildren <ItemVehicleScript>();
		coin.onClick.AddListener(()=>{
			RandomUnlocked(false);
		});
		vedio.onClick.AddListener(()=>{
			RandomUnlocked(true);
		});
		coin.GetComponentInChildren<Text>().text = itemVehicleScripts[3].price.ToString();
		UpdateStatus();
	}



	//随机解锁的

	public void RandomUnlocked(bool free)
	{
		// Returns when every vehicle is unlocked, so the random draw below runs only while some
		// vehicle is still locked.
		for (int i = 0; i < itemVehicleScripts.Length; i++) {
			if (!itemVehicleScripts [i].unlocked) {
				break;
			} else {
				if (i == itemVehicleScripts.Length - 1) {
					return;
				}
			}
		}

		int rad = 0;
		while (true) {
			rad = doRandom ();
			if (!itemVehicleScripts [rad].unlocked) {
				itemVehicleScripts [rad].ClickUnlockFor (free);
				break;
			}
		}

	}
	private int doRandom()
	{
		int rad;
		//钢铁怪兽随机1-3否则随机0-3;
		if (index == 1) {
			rad = UnityEngine.Random.Range (1, 4);
		} else {
			rad = UnityEngine.Random.Range (0, 4);
		}
		return rad;
	}
}
