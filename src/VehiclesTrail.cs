/*
 * Preview panel that pages through the vehicle sprites 1 to 11 of selectManager and, after an ad
 * through ButtonAD, selects the vehicle that is shown.
 */
using UnityEngine;
using UnityEngine.UI;
public class VehiclesTrail : MonoBehaviour {
	public Button left;
	public Button right;
	public Button freebutton;
	public Button close;
	public Image curImage;
	public VehicleSelectManager selectManager;
	private int curIndex = 1;

	void Awake ()
	{
		left.onClick.AddListener(()=>{
			onClickLeft();
		});
		right.onClick.AddListener(()=>{
			onClickRight();
		});
		freebutton.onClick.AddListener(()=>{
			onClickFreeButton();
		});
		close.onClick.AddListener(()=>{
			onClickClose();
		});
	}
	void Start ()
	{
		UpdateStatus ();
	}
	private void UpdateStatus()
	{
		curImage.sprite = selectManager._Vehicle[curIndex].sprite;
	}
	private void onClickLeft()
	{
		// Wraps both ways over 1 to 11: left from 1 goes to 11 and right from 11 goes back to 1,
		// so index 0 is never shown.
		if (curIndex<=1) {
			curIndex = 11;
		} else {
			curIndex--;
		}
		UpdateStatus ();
	}
	private void onClickRight()
	{
		if (curIndex<=10) {
			curIndex++;
		} else {
			curIndex = 1;
		}
		UpdateStatus ();
	}

	void onClickClose()
	{
		gameObject.SetActive (false);
	}

	private void onClickFreeButton()
	{
		// The panel closes before the ad request, and the vehicle is chosen only once the ad
		// callback runs.
		onClickClose ();
		SDKManager.GetInstance().SetEventByIndex(4);
		FindObjectOfType<ButtonAD>().OnClick(onClickFreeButtonCallBack);
	}
	void onClickFreeButtonCallBack()
	{
		selectManager.itemVehicles [curIndex].SelectVehicle ();
	}
}
