// Stand-in for the maker's ad and billing SDK. Billing answers unpaid and the rewarded video not
// watched; only a test's own call sets paid or watched.
using UnityEngine;

public class ZallalinComponent : MonoBehaviour
{
	public virtual void BuySucceeded()
	{
	}
}

public class ZallalinSDK
{
	static ZallalinSDK instance = new ZallalinSDK();
	public bool paid;
	public bool watched;

	public static ZallalinSDK Instance()
	{
		return instance;
	}

	public void BillItem(ZallalinComponent component, string key)
	{
		Debug.Log("billing " + key + (paid ? ": paid" : ": unpaid"));
		if (paid)
			component.BuySucceeded();
	}

	public void ShowRewardedVideo(ZallalinComponent component)
	{
		Debug.Log("rewarded video" + (watched ? ": watched" : ": not watched"));
		if (watched)
			component.BuySucceeded();
	}

	public void CloseAdMobeInterstitialAllTheTime()
	{
		Debug.Log("ads: interstitial off");
	}

	public void CloseAdMobeBannerAllTheTime()
	{
		Debug.Log("ads: banner off");
	}
}
