/*
 * One daily task row that compares the shared game count with its target claimedLevels and shows a
 * claimed, claimable or in-progress state. On claim it grants rewardNumber coins and opens the
 * owner's reward panel. The claimed flag is stored per curIndex, so each item needs a distinct
 * index.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class DailyItem:MonoBehaviour
{
	public Daily dailyManager;
	public int curIndex;
	//details
	public Text detail;
	//claim
	public Text claimTxt;
	public Button claimBtn;
	public Image sliderImage;
	public Text sliderTxt;
	public int claimedLevels;//最后进度
	public int rewardNumber;//奖励
	public string Details;//详情

	private const string curClaimKey = "curClaimKey";
	void Start ()
	{
		detail.text = Details;
		claimBtn.onClick.AddListener (() => {
			OnClaimClicked();
		});
	}



	void OnEnable ()
	{
		UpdateStatus ();
	}
	//开始加载奖励进度
	public bool isClaimed
	{
		get
		{
			// A missing key reads as 0, so an item stays unclaimed until it is claimed once.
			return PlayerPrefs.GetInt (curClaimKey + curIndex.ToString()) == 1;
		}

		set
		{
			if(value)
			{
				PlayerPrefs.SetInt (curClaimKey + curIndex.ToString(), 1);
			}
			else
			{
				PlayerPrefs.SetInt (curClaimKey + curIndex.ToString(), 0);
			}
		}
	}

	public void UpdateStatus()
	{
		if (isClaimed) {
			claimTxt.text = "已领取";
			claimBtn.interactable = false;
			sliderImage.fillAmount = 1;
			sliderTxt.text = claimedLevels + " / " + claimedLevels;
		} else if (dailyManager.curLevels >= claimedLevels) {
			claimTxt.text = "可领取";
			claimBtn.interactable = true;
			sliderImage.fillAmount = 1;
			sliderTxt.text = claimedLevels + " / " + claimedLevels;
		} else {
			claimTxt.text = "未达成";
			claimBtn.interactable = false;
			// Progress fill: for example, 3 games against a target of 5 gives 0.6 and the label "3
			// / 5".
			sliderImage.fillAmount = (float)dailyManager.curLevels/claimedLevels;
			sliderTxt.text = dailyManager.curLevels + " / " + claimedLevels;
		}
	}

	//claimBtn点击


	void OnClaimClicked()
	{
		isClaimed = true;
		addCoins (rewardNumber);
		UpdateStatus ();
		delayToshowClose ();
		dailyManager.rewardPanel.SetActive (true);
		// Every item shares the reward panel's extra button, so old listeners are dropped first
		// and only the last claimed item's callback stays bound.
		dailyManager.max5Claim.onClick.RemoveAllListeners ();
		dailyManager.max5Claim.onClick.AddListener (() => {
			FindObjectOfType<ButtonAD>().OnClick(On5maxClaimCallBack);
		});
		dailyManager.rewardTxt.text = "恭喜获得 " + rewardNumber.ToString() + " 金币";
	}
	void On5maxClaimCallBack()
	{
		// Adds four times the base reward after the ad, so together with the first grant the
		// player gets five times the reward in all.
		addCoins (rewardNumber * 4);
		dailyManager.rewardPanel.SetActive (false);
	}

	void addCoins(int value)
	{
		CoinManager.coin+=value;
		CoinManager.UpCoin();
		if(FindObjectOfType<GUIManager>()){
			FindObjectOfType<GUIManager>().UpdateTextCoin();
		}
		if(FindObjectOfType<SoundScript>()){
			FindObjectOfType<SoundScript>().SuccessSoundCallBack();
		}
	}
	/// <summary>
	/// Hides the reward close button behind a 3, 2, 1 countdown made of chained one-second DOText
	/// tweens, about three seconds in total, then shows the button again.
	/// </summary>
	public void delayToshowClose()
	{
		dailyManager.closeRewardTxt.text = "3";
		dailyManager.closeReward.gameObject.SetActive (false);
		dailyManager.closeRewardTxt.transform.parent.gameObject.SetActive (true);
		dailyManager.closeRewardTxt.DOText ("3", 1).OnComplete (() => {
			dailyManager.closeRewardTxt.DOText ("2", 1).OnComplete (() => {
				dailyManager.closeRewardTxt.DOText ("1", 1).OnComplete (() => {
					dailyManager.closeReward.gameObject.SetActive (true);
					dailyManager.closeRewardTxt.transform.parent.gameObject.SetActive (false);
				});
			});
		});
	}
}
