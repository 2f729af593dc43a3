/*
 * Grants coin rewards from UI buttons: a fixed 200-coin claim, and two rewards that run through
 * ButtonAD when the SDK is in AD mode, or at once otherwise. The static ClickType is set just
 * before each request and tells the shared CallBack which reward to grant when it fires.
 */
using UnityEngine;
using UnityEngine.UI;


public class AdBtns : MonoBehaviour
{
    public static int times = 1;
    public static int PauseTimes = 1;





    //掉落时刻的三倍广告
    public static string ClickType;

    //领取免费200金币
    public GameObject FreeCoins;

    void Start()
    {
    }
    /// <summary>
    /// 领取200免费金币
    /// </summary>
    public void GetFreeCoins()
    {
		SetCoins(200);
        this.FreeCoins.SetActive(false);
		SDKManager.GetInstance().AdShowRequest_Unity(2,1,string.Empty);
    }


	public void GetFreeCoinsOff()
	{
		this.FreeCoins.SetActive(false);
		SDKManager.GetInstance().AdShowRequest_Unity(2,1,string.Empty);
	}



    /// <summary>
    /// 免费获取1000
    /// </summary>
    public void FreeCoinsByVedio()
    {
        ClickType = "FreeCoinsByVedio";

        // ButtonAD keeps CallBack and runs it only after its ad request, so ClickType must already
        // be set at this point because CallBack reads it then.
        if (FindObjectOfType<SDKManager>().m_SDKType == SDKType.AD)
        {
            //三倍广告按键
            FindObjectOfType<ButtonAD>().OnClick(CallBack);
        }
        else
        {
            CallBack();
        }

    }


    /// <summary>
    /// 死亡界面直接加2倍金币
    /// </summary>
    public void TwoCoinsByVedio()
    {
        ClickType = "TwoCoinsByVedio";

        if (FindObjectOfType<SDKManager>().m_SDKType == SDKType.AD)
        {
            //三倍广告按键
            FindObjectOfType<ButtonAD>().OnClick(CallBack);
        }
        else
        {
            CallBack();
        }
    }

	public void CallBack()
    {
        if (ClickType == "TwoCoinsByVedio")
        {
            FindObjectOfType<ScoreEndGame>().DoubleCoinCallBack();
        }
		else if (ClickType == "FreeCoinsByVedio")
		{
			SetCoins(1000);
		}
    }



   /// <summary>
   /// Adds c coins (0 by default) and saves them through CoinManager.UpCoin. Each follow-up step
   /// sits in its own try, so an exception in one is only logged and the later steps still run.
   /// </summary>
   public void SetCoins (int c=0 )
	{	
		CoinManager.coin += c;
		CoinManager.UpCoin ();
		try{
			FindObjectOfType<GUIManager> ().UpdateTextCoin ();
		}catch(System.Exception e){
			Debug.Log ("null at column " + e.Message);
		}
		try{
			FindObjectOfType<SoundScript> ().SuccessSoundCallBack ();
		}catch(System.Exception e){
			Debug.Log ("null at column " + e.Message);
		}
		try{
			DataManager.Instance.AddX2Coins(1);
		}catch(System.Exception e){
			Debug.Log ("null at column " + e.Message);
		}

	}



}
