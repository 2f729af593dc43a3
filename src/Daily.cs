/*
 * Daily task panel that counts games in PlayerPrefs under curLevels. When the stored UTC date
 * differs from today, it resets that count and each DailyItem's claim flag, and it also wires its
 * close buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;
public class Daily:MonoBehaviour
{
	public DailyItem[] dailyItems;
	//关闭按钮
	public Button close;
	//关闭reward按钮
	public Button closeReward;

	public Text closeRewardTxt;
	//奖励文字
	public Text rewardTxt;

	public Button max5Claim;

	/// <summary>
	/// Static so it can be called without an instance; it writes the same key that the curLevels
	/// property reads.
	/// </summary>
	public static void addTimes(int value=1)
	{
		PlayerPrefs.SetInt("curLevels",PlayerPrefs.GetInt("curLevels",0)+value);
	}

	public bool newDay{
		get{
			// On first run the key is seeded with "0", which never equals a formatted date, so
			// that run counts as a new day.
			if (!PlayerPrefs.HasKey("curDayKey")) {
				PlayerPrefs.SetString ("curDayKey", "0");
			}
			return PlayerPrefs.GetString("curDayKey") != System.DateTime.UtcNow.Date.ToString("yyyy/M/d");
		}
		set{
			if (!value) {
				PlayerPrefs.SetString ("curDayKey", System.DateTime.UtcNow.Date.ToString ("yyyy/M/d"));
			}
		}
	}


	//游戏总盘
	public int curLevels{
		get{
			return PlayerPrefs.GetInt ("curLevels", 0);
		}
		set{
			PlayerPrefs.SetInt ("curLevels", value);
		}
	}

	public GameObject dailyPanel;
	public GameObject rewardPanel;

	void Start ()
	{
		if (newDay) {
			curLevels = 0;
			for (int i = 0; i < dailyItems.Length; i++) {
				dailyItems [i].isClaimed = false;
				dailyItems [i].UpdateStatus ();
				newDay = false;
			}
		}


		rewardPanel.SetActive (false);
		dailyPanel.SetActive (true);

		close.onClick.AddListener (() => {
			dailyPanelActive(false);
		});
		closeReward.onClick.AddListener (() => {
			rewardPanel.SetActive (false);
		});
	}
	public void dailyPanelActive(bool open)
	{
		if (open) {
			gameObject.SetActive (true);
		} else {
			gameObject.SetActive (false);
		}
	}
}
