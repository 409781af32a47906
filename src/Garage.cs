/*
 * Runs a vehicle-selection garage screen. Start reads every record of the "Car" schema into cars,
 * creates one display model per car under busSpace, and sets nowCar to the car saved in the user
 * data. Handlers share the nowCar index. Navigation, purchase, upgrade and customization handlers
 * change the selected car's data and then call FreashPage, which redraws the model, lock overlay,
 * item lists, stat sliders and prices. Confirmations go through InfoWindowsCtrl with a method name
 * that UpgradeYes, BuyCarYes or GoShop answers, and real-money billing reports back through
 * BuySucceeded.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using GameDataEditor;
using DarkTonic.MasterAudio;
public class Garage : ZallalinComponent
{
	/// <summary>
	/// Index shared by cars and carShows. Start fills both lists in the same order, so one index
	/// selects both a car's data and its model.
	/// </summary>
	public int nowCar;
	public List<GDECarData> cars = new List<GDECarData>();
	public List<GameObject> carShows = new List<GameObject>();
	public Transform busSpace;
	public Transform ccamera;
	public GameObject rightButton;
	public GameObject leftButton;
	public Text carNeedMoney;
	public ItemListCtrl paints;
	public ItemListCtrl wheels;
	public ItemListCtrl borads;
	public ItemListCtrl carls;
	public Slider speedLevel;
	public Slider speedMaxLevel;
	public Slider handlLevel;
	public Slider handlMaxLevel;
	public Text upDateNeedMoney;
	public Text fullDateNeedMoney;
	/// <summary>
	/// Tracks whether the lock overlay is showing. The hide tween and the ResetCamera notification
	/// then fire only when the lock state changes, not on every refresh.
	/// </summary>
	bool isnowPageLock;
	public GameObject daily;
	public ThreeStateButton upgradeButton;
	public ThreeStateButton paintButton;
	public ThreeStateButton wheelButton;
	public bool unlockEveryThingWhileBuyVehicles;
	#region PUBLIC_METHODS

	void Awake()
    {
		// Set in Awake so the static reference already exists before any Start runs.
		single=this;
    }	

	void Start ()
    {
		List<string> keys=Main.Sington().GetKeysBySchema("Car");
		for(int i=0;i<keys.Count;i++)
		{
			GDECarData cardata;
			DictionaryExtensions.TryGetCustom<string,object,GDECarData>(GDEDataManager.DataDictionary,keys[i],out cardata);
			cars.Add(cardata);
		}
		for(int i=0;i<cars.Count;i++)
		{
			GameObject carShow=(GameObject)GameObject.Instantiate(Resources.Load("ShowBus/"+cars[i].toshow));
			carShow.transform.SetParent(busSpace,false);
			carShows.Add(carShow);
			// If no key matches the saved car, nowCar keeps its prior value, which is 0 unless set
			// in the inspector.
			if(cars[i].Key==Main.Sington().GetUserData().nowcar)
			{
				nowCar=i;
			}
		}
		carls.CreateCarList(cars,nowCar);
		CarClick();
		// Registers for these three names; the private overloads taking a Notification further
		// down carry the same names.
		NotificationCenter.DefaultCenter.AddObserver(this,"ChangeColor");
		NotificationCenter.DefaultCenter.AddObserver(this,"ChangeWheel");
		NotificationCenter.DefaultCenter.AddObserver(this,"ChangeBoard");
		if(!DailyBonusCtrl.IsGot())
		{
			GameWindowInterface.OpenWindow(GameWindow.DailyBonus);
		}
    }


	/// <summary>
	/// Billing callback. If the current car is still locked, the purchase is taken as the car
	/// unlock; otherwise it is taken as the full upgrade.
	/// </summary>
	public override void BuySucceeded ()
	{
		if(!GetNowCar().isunlcok)
		{

			GetNowCar().isunlcok=true;
			carls.FreashCarData();
			FreashPage();
			carls.DefaultOnCilic(nowCar);
			MasterAudio.PlaySound("Buy");
		}else
		{
			FullUpdradeSuccess();


		}
		ZallalinSDK.Instance().CloseAdMobeInterstitialAllTheTime();
		ZallalinSDK.Instance().CloseAdMobeBannerAllTheTime();
	}

	public void FullUpdradeSuccess()
	{
		// Level 5 is the top level: FreashPage hides the upgrade button at 5 or more and uses 5 to
		// compute the maximum stats.
		cars[nowCar].nowLevel=5;
		FreashPage();
		MasterAudio.PlaySound("upgrade");
	}

	public void Play()
	{
		Main.Sington().GetUserData().nowcar=GetNowCar().Key;
		GameWindowInterface.OpenWindow(GameWindow.LevelSelect);
	}

	public void ChangeColor(ItemBuyButton item,bool isSound=true)
	{
		GetNowCar().nowpaint=item.data;
		NotificationCenter.DefaultCenter.PostNotification(this,"FreashPartyBusSurface");
		if(isSound)
		MasterAudio.PlaySound("Paint");

	}

	public void ChangeWheel(ItemBuyButton item,bool isSound=true)
	{
		GetNowCar().nowwheel=item.data;
		NotificationCenter.DefaultCenter.PostNotification(this,"FreashPartyBusSurface");
		if(isSound)
		MasterAudio.PlaySound("WheelUpdate");
		
	}

	/// <summary>
	/// Stores nothing on the car; it only refreshes the surface and plays a sound.
	/// </summary>
	void ChangeBoard(ItemBuyButton item,bool isSound=true)
	{
		NotificationCenter.DefaultCenter.PostNotification(this,"FreashPartyBusSurface");
		if(isSound)
			MasterAudio.PlaySound("WheelUpdate");
	}

	void ChangeColor(NotificationCenter.Notification note)
	{
		GetNowCar().nowpaint=((ItemBuyButton)(note.sender)).data;
		NotificationCenter.DefaultCenter.PostNotification(this,"FreashPartyBusSurface");
		MasterAudio.PlaySound("Paint");
	}
	
	void ChangeWheel(NotificationCenter.Notification note)
	{
		GetNowCar().nowwheel=((ItemBuyButton)(note.sender)).data;
		NotificationCenter.DefaultCenter.PostNotification(this,"FreashPartyBusSurface");
		MasterAudio.PlaySound("WheelUpdate");
		
	}

	void ChangeBoard(NotificationCenter.Notification note)
	{
		NotificationCenter.DefaultCenter.PostNotification(this,"FreashPartyBusSurface");
		MasterAudio.PlaySound("WheelUpdate");
	}

	public GDECarData GetNowCar()
	{
		return cars[nowCar];
	}

	public void OnBack()
	{
		if(!GameWindowInterface.CloseLastWindow())
			ChangeScene.StartChange("Cover",2);
	}

	public void FreashPage()
	{
		// Hides every model and then shows only the selected one.
		for(int i=0;i<carShows.Count;i++)
		{
			carShows[i].SetActive(false);
		}
		carShows[nowCar].SetActive(true);
		if(cars[nowCar].isunlcok)
		{
			if(isnowPageLock)
			{
				UITween.HideTween("CarLock");
				isnowPageLock=false;
			}
		}else
		{
			UITween.ShowTween("CarLock");
			if(!isnowPageLock)
			{
				NotificationCenter.DefaultCenter.PostNotification(this,"ResetCamera");
				isnowPageLock=true;
			}
		}
		paints.CreatList(cars[nowCar].paint_list);
		wheels.CreatList(cars[nowCar].wheel_list);
		upDateNeedMoney.text=""+cars[nowCar].upDateMoney;
		// This price text is the same for every car.
		fullDateNeedMoney.text="$1.99";
		if(cars[nowCar].nowLevel>=5)
		{
			UITween.HideTween("UpgradeButton");
		}else
		{
			UITween.ShowTween("UpgradeButton");
		}
		if(GameObject.Find("CarName"))
			GameObject.Find("CarName").GetComponent<Text>().text=cars[nowCar].carname;
		// Stat equals base plus level times step. Example: speed 60, speedAdd 6, level 2 gives 72,
		// so the slider shows 72/120 = 0.6, and the maximum is 60 + 30 = 90, so 0.75. Handling
		// uses the same formula scaled by 60000.
		float nowSpeed=cars[nowCar].speed+cars[nowCar].nowLevel*cars[nowCar].speedAdd;
		float nowmaxspeed=cars[nowCar].speed+5*cars[nowCar].speedAdd;
		float nowHandl=cars[nowCar].handl+cars[nowCar].nowLevel*cars[nowCar].handlAdd;
		float nowmaxHandl=cars[nowCar].handl+5*cars[nowCar].handlAdd;
		speedLevel.value=nowSpeed/120;
		speedMaxLevel.value=nowmaxspeed/120;
		handlLevel.value=nowHandl/60000;
		handlMaxLevel.value=nowmaxHandl/60000;
		carNeedMoney.text=""+cars[nowCar].money;
		GameObject.Find ("CarNeedRealMoneyText").GetComponent<Text> ().text = "" + GetNowCar ().buycarneedrealmoney;
		NotificationCenter.DefaultCenter.PostNotification (this, "PlayFire");
    }

	public void OnRealMoneyBuy()
	{
		ZallalinSDK.Instance().BillItem(this,GetNowCar().buycarkeykey);
	}
	public void OnFullUpdate()
	{
		Debug.Log(GetNowCar().fullUpdatekey);
		ZallalinSDK.Instance().BillItem(this,GetNowCar().fullUpdatekey);
	}

	public void OnClickUpdate()
	{
       	InfoWindowsCtrl.AddInfo(gameObject,"Do you wanna upgrade this vehicle?","UpgradeYes");
	}

	/// <summary>
	/// Reached by name from the confirmation dialog. When the player can pay, it deducts
	/// upDateMoney and raises the level by one; otherwise it offers the shop.
	/// </summary>
	void UpgradeYes()
	{
		if(Main.Sington().GetUserData().money>=cars[nowCar].upDateMoney)
		{
			Main.Sington().GetUserData().money-=cars[nowCar].upDateMoney;
			cars[nowCar].nowLevel++;
			FreashPage();
			MasterAudio.PlaySound("upgrade");
		}else
		{
			InfoWindowsCtrl.AddInfo(gameObject,"Not enough cash!\nDo you want to buy some?","GoShop");
		}

	}

	public void BuyCar()
	{
		InfoWindowsCtrl.AddInfo(gameObject,"Do you wanna buy this vehicle?","BuyCarYes");
	}

	/// <summary>
	/// Same flow as the billing unlock in BuySucceeded, but paid with in-game money.
	/// </summary>
	void BuyCarYes()
	{
		if(Main.Sington().GetUserData().money>=cars[nowCar].money)
		{
			Main.Sington().GetUserData().money-=cars[nowCar].money;
			cars[nowCar].isunlcok=true;
			carls.FreashCarData();
			FreashPage();
			carls.DefaultOnCilic(nowCar);
			MasterAudio.PlaySound("Buy");
		}else
		{
			InfoWindowsCtrl.AddInfo(gameObject,"Not enough cash!\nDo you want to buy some?","GoShop");
		}
	}

	void GoShop()
	{
		GameWindowInterface.OpenWindow(GameWindow.Shop);
	}
	/// <summary>
	/// Clamps at the first car with no wraparound.
	/// </summary>
	public void OnLeft()
	{
		nowCar--;
		if(nowCar<0)
		{
			nowCar=0;
		}
		FreashPage();
	}

	public void OnRight()
	{
		nowCar++;
		// Clamps at the last car. Example: with 3 cars, nowCar 2 becomes 3 and then steps back to
		// 2.
		if(nowCar==cars.Count)
		{
			nowCar--;
		}
		FreashPage();
	}

	public void PaintClick()
	{
		// The paint, wheel and upgrade tabs do nothing while the car is locked.
		if(!cars[nowCar].isunlcok)
		{
			return ;
		}	
		ChangeImage.ChangeImageState("Garage","paint");
		paints.DefaultOnCilic(cars[nowCar].nowpaint);
	}

	public void WheelClick()
	{
		if(!cars[nowCar].isunlcok)
		{
			return ;
		}	
		ChangeImage.ChangeImageState("Garage","wheel");
		wheels.DefaultOnCilic(cars[nowCar].nowwheel);
	}

	public void UpgardeClick()
	{
		if(!cars[nowCar].isunlcok)
		{
			return ;
		}	
		ChangeImage.ChangeImageState("Garage","upgrade");
		// Hides the unlock button of the first entry in the car list.
		carls.itemlist[0].buyUnlcokButton.HideButton();
	}

	public void CarClick()
	{
		ChangeImage.ChangeImageState("Garage","car");
		carls.DefaultOnCilic(nowCar);
	}

	public void BoardClick()
	{
		UITween.HideTween("PaintBanner");
		UITween.HideTween("WheelBanner");
		UITween.ShowTween("BoardBanner");
		// Looks up the three tab buttons by scene name on each call and highlights only the board
		// tab.
		GameObject.Find("BoardButton").GetComponent<Image>().color=Color.white;
		GameObject.Find("PaintButton").GetComponent<Image>().color=Color.gray;
		GameObject.Find("WheelButton").GetComponent<Image>().color=Color.gray;
	}

	void Update ()
    {
	}
	#endregion PUBLIC_METHODS

	/// <summary>
	/// Static handle to the instance assigned in Awake.
	/// </summary>
	public static Garage single;


}
