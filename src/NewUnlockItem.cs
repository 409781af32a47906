/*
 * Show writes the cash price, stores the buy and success callbacks and shows either the watch
 * button or the real-money button; the last Set call wins. OnMoney runs the buy callback at once,
 * OnWatch and OnRealMoney pass this component to the SDK, and the BuySucceeded override runs the
 * stored success callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The buy panel of a list: a cash price with either a rewarded video (paints and wheels) or a
/// real-money price (cars).
/// </summary>
public class NewUnlockItem : ZallalinComponent
{
	public Text moneyText;
	public Text realMoneyText;
	public GameObject watchButton;
	public GameObject realMoneyButton;
	Action buy;
	Action success;
	string billKey;
	bool isRealMoney;

	public void HideButton()
	{
		gameObject.SetActive(false);
	}

	public void SetMoneyButton(string cash, Action buy, Action watch)
	{
		Show(cash, buy, watch, false);
	}

	public void SetRealMoneyButton(string cash, string billKey, string realMoney, Action buy, Action paid)
	{
		this.billKey = billKey;
		realMoneyText.text = realMoney;
		Show(cash, buy, paid, true);
	}

	void Show(string cash, Action buy, Action success, bool isRealMoney)
	{
		moneyText.text = cash;
		this.buy = buy;
		this.success = success;
		this.isRealMoney = isRealMoney;
		watchButton.SetActive(!isRealMoney);
		realMoneyButton.SetActive(isRealMoney);
		gameObject.SetActive(true);
	}

	public void OnMoney()
	{
		buy();
	}

	public void OnWatch()
	{
		// Each SDK request is made only in its own mode, so a hidden button's handler does
		// nothing.
		if (!isRealMoney)
			ZallalinSDK.Instance().ShowRewardedVideo(this);
	}

	public void OnRealMoney()
	{
		if (isRealMoney)
			ZallalinSDK.Instance().BillItem(this, billKey);
	}

	public override void BuySucceeded()
	{
		success();
	}
}
