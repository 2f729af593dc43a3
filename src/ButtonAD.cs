/*
 * Holds one pending callback in a static field. In AD mode it requests an ad first, otherwise it
 * runs the callback at once, and it clears it after one run.
 */
using UnityEngine;
using System;

public class ButtonAD:MonoBehaviour
{
   //按键需要广告展示后的回调
   
	private static Action curAction;
	public void OnClick(Action value)
	{
		curAction = value;
		if (FindObjectOfType<SDKManager> ().m_SDKType == SDKType.AD) {
			SDKManager.GetInstance().AdShowRequest_Unity(3,101,string.Empty);
		} else {
			CallBack ();
		}
	}

	public void CallBack()
	{
		if (curAction != null) {
			curAction ();
		}
		curAction = null;

	}
}
