/*
 * Daily lucky wheel that keeps a per-day spin count in PlayerPrefs and refills it to freeDayTime
 * on the first load of each UTC day. A spin, either free or after an ad through ButtonAD, tweens
 * the pointer to a weighted random sector. It then grants that sector's coins, uses up one spin
 * and swaps the wheel panel for the reward panel. The reward panel offers an ad-gated bonus of
 * four times the last prize, plus a close button that appears after a three-second countdown.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;
public class Dial : MonoBehaviour {
	//日期key
	private const string newDayKey = "newDayKey";
	//次数key
	private const string dayTimeKey = "dayTimeKey";

	//当日抽奖次数
	public int freeDayTime;

	[Header("_Dial")]
	[Space]
	public Transform dialPanel;
	//指针
	public Transform _dial;
	//free
	public Button freeButton;
	//vedio
	public Button vedioButton;
	public Text timeOut;
	//关闭按钮
	public Button close;

	[Header("_Reward")]
	[Space]
	//奖励panel
	public Transform rewardPanel;
	public Text rewardTxt;
	//买五个
	public Button max5button;
	//关闭
	public Button closeReward;
	//自动关闭cutdown
	public Text closeCutdown;

	/// <summary>
	/// Sector (1 to 6) of the last finished spin; reward5MaxCallBack uses it to index rewardNumbs,
	/// so a spin must set it before that button is used.
	/// </summary>
	private int curRotNumb;

	//奖励
	private int[] rewardNumbs = new int[]{ 888,666,400,300,200,100 };
	public void DialActive(bool open)
	{
		if (open) {
			transform.GetChild (0).gameObject.SetActive (true);
		} else {
			transform.GetChild (0).gameObject.SetActive (false);
		}
		dialPanel.gameObject.SetActive (true);
		rewardPanel.gameObject.SetActive (false);
	}

	void Awake ()
	{
		rewardPanel.gameObject.SetActive (false);
		dialPanel.gameObject.SetActive (true);
		InitData ();
		InitDial ();
	}
	void Start()
	{
		UpdateStatus ();
	}
	//是否是新的一天
	bool newDay{
		get{
			if (!PlayerPrefs.HasKey (newDayKey)) {
				PlayerPrefs.SetString (newDayKey, "0");
				// A missing key counts as a new day so the first run gets its spins; the "0"
				// stored here is replaced by today's date when InitData sets newDay to false.
				return true;
			}
			return PlayerPrefs.GetString (newDayKey, System.DateTime.UtcNow.Date.ToString ("yyyy/M/d")) !=
				System.DateTime.UtcNow.Date.ToString ("yyyy/M/d");
		}
		set{
			if (!value) {
				PlayerPrefs.SetString (newDayKey, System.DateTime.UtcNow.Date.ToString ("yyyy/M/d"));
			}
			UpdateStatus ();
		}
	}

	public int dayTime{
		get{
			return PlayerPrefs.GetInt (dayTimeKey, 0);
		}
		set{
			PlayerPrefs.SetInt (dayTimeKey, value);
			// Every write refreshes the buttons, so the decrement after a spin updates the panel
			// at once.
			UpdateStatus ();
		}
	}

	//初始化数据
	void InitData()
	{
		if (newDay) {
			dayTime = freeDayTime;
			newDay = false;
		}
	}

	//设置免费按钮状态
	void UpdateStatus()
	{
		// Only a count of exactly 4 shows the free button. Any other positive count shows the
		// vedio button, and zero or less shows the time-out text.
		if (dayTime == 4) {
			freeButton.gameObject.SetActive (true);
			vedioButton.gameObject.SetActive (false);
			timeOut.gameObject.SetActive (false);
		} else {
			if (dayTime <= 0) {
				freeButton.gameObject.SetActive (false);
				vedioButton.gameObject.SetActive (false);
				timeOut.gameObject.SetActive (true);
			} else {
				freeButton.gameObject.SetActive (false);
				vedioButton.gameObject.SetActive (true);
				timeOut.gameObject.SetActive (false);
			}
		}
	}

	//初始化指针
	void InitDial()
	{
		freeButton.onClick.AddListener (() => {
			Rotate ();
		});
		vedioButton.onClick.AddListener (() => {
			FindObjectOfType<ButtonAD>().OnClick(Rotate);
			SDKManager.GetInstance().SetEventByIndex(3);
		});
		close.onClick.AddListener (() => {
			DialActive(false);
		});

		max5button.onClick.AddListener (() => {
			FindObjectOfType<ButtonAD>().OnClick(reward5MaxCallBack);
		});
		closeReward.onClick.AddListener (() => {
			rewardPanel.gameObject.SetActive(false);
			dialPanel.gameObject.SetActive(true);
		});
	}
	//标志位
	private bool _isPause = true;

	/// <summary>
	/// Last landing angle, which is the sector number times 60 degrees.
	/// </summary>
	private int _last = 0;

	// 旋转圈数
	private int _cyclesNum = 10;

	// 旋转时间
	private float _duration = 3;

	//概率获取随机值
	public int GetGift()
	{
		// Random.Range with ints excludes the max, so gift runs from 1 to 100. 71-100 gives 6
		// (30%), 46-70 gives 5 (25%), 26-45 gives 4 (20%), 16-25 gives 3 (10%), 6-15 gives 2 (10%)
		// and 1-5 gives 1 (5%).
		int gift = UnityEngine.Random.Range (1, 100 + 1);
		if (gift <= 100 && gift > 70) {
			return 6;
		} else if (gift <= 70 && gift > 45) {
			return 5;
		} else if (gift <= 45 && gift > 25) {
			return 4;
		} else if (gift <= 25 && gift > 15) {
			return 3;
		} else if (gift <= 15 && gift > 5) {
			return 2;
		} else {
			return 1;
		}
	}
	//旋转
	public void Rotate()
	{
		//判断轮盘状态
		if (dayTime <= 0) {
			print ("今日次数已用完");
			return;
		}
		// _isPause stays false while a spin tween runs, so clicks during a spin are ignored until
		// OnComplete sets it back to true.
		if (_isPause) {
			close.gameObject.SetActive (false);
			_isPause = false;
			int rotNum = GetGift ();
			// Ten full turns plus 60 degrees per sector: for example, sector 3 gives 3600 + 180 =
			// 3780. The angle is negated, and FastBeyond360 keeps all the turns.
			int endRotnum = _cyclesNum * 360+rotNum * 60;
			if (_dial.transform.rotation.z!=0) {
				_dial.DORotate (new Vector3 (0,0, 0), 0.1f);
			}
			_dial.DORotate (new Vector3 (0, 0, (-endRotnum)), _duration,RotateMode.FastBeyond360)
				.SetEase(Ease.OutQuad)
					.OnComplete(()=>{
						_isPause = true;
						_last = rotNum*60;
						print(rotNum);
						rewardPanel.gameObject.SetActive(true);
						dialPanel.gameObject.SetActive(false);
						UpdateStatus();
						curRotNumb = rotNum;
						delayToshowClose();
						// Sector n pays the same amount as rewardNumbs[n - 1], from 888 for sector
						// 1 down to 100 for sector 6.
						switch(rotNum)
						{
						case 1:
							addCoins(888);
							rewardTxt.text = "恭喜获得 <color=#FF3C3CFF>888</color> 金币";
							dayTime -= 1;
							close.gameObject.SetActive (true);
							break;
						case 2:
							addCoins(666);
							rewardTxt.text = "恭喜获得 <color=#FF3C3CFF>666</color> 金币";
							dayTime -= 1;
							close.gameObject.SetActive (true);
							break;
						case 3:
							addCoins(400);
							rewardTxt.text = "恭喜获得 <color=#FF3C3CFF>400</color> 金币";
							dayTime -= 1;
							close.gameObject.SetActive (true);
							break;
						case 4:
							addCoins(300);
							rewardTxt.text = "恭喜获得 <color=#FF3C3CFF>300</color> 金币";
							dayTime -= 1;
							close.gameObject.SetActive (true);
							break;
						case 5:
							addCoins(200);
							rewardTxt.text = "恭喜获得 <color=#FF3C3CFF>200</color> 金币";
							dayTime -= 1;
							close.gameObject.SetActive (true);
							break;
						case 6:
							addCoins(100);
							rewardTxt.text = "恭喜获得 <color=#FF3C3CFF>100</color> 金币";
							dayTime -= 1;
							close.gameObject.SetActive (true);
							break;
						}
					});
		}

	}

	void reward5MaxCallBack()
	{
		print ("reward5MaxCallBack  "+rewardNumbs[curRotNumb-1]*4);
		addCoins (rewardNumbs[curRotNumb-1]*4);
		rewardPanel.gameObject.SetActive (false);
		dialPanel.gameObject.SetActive (true);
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




	public void delayToshowClose()
	{
		closeCutdown.text = "3";
		closeReward.gameObject.SetActive (false);
		closeCutdown.transform.parent.gameObject.SetActive (true);
		closeCutdown.DOText ("3", 1).OnComplete (() => {
			closeCutdown.DOText ("2", 1).OnComplete (() => {
				closeCutdown.DOText ("1", 1).OnComplete (() => {
					closeReward.gameObject.SetActive (true);
					closeCutdown.transform.parent.gameObject.SetActive (false);
				});
			});
		});
	}
}
