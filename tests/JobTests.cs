/*
 * Drives garage, level-select, loading, cover and in-game flows through Program, then checks what
 * the scenes show: texts, sliders, tab colours, saved user and car data, and the captured console
 * log. Each step is a command line passed to Program.Run through Do. The helpers Get, Text, Shown
 * and Tile read results back by GameObject path. Several tests first edit data through User, Car
 * or game data to reach a case directly, then drive it with commands.
 */
using System.Collections.Generic;
using System.IO;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each job played through the scenes as the host builds them, from fresh data and unpaid billing.
public class JobTests
{
	/// <summary>
	/// Collects everything written to the console during one test. The log asserts rely on the
	/// SDK's Debug.Log lines arriving here.
	/// </summary>
	StringWriter log = new StringWriter();

	/// <summary>
	/// xUnit builds a new instance before every test, so this reset runs each time. Without it, a
	/// purchase or a watched flag from one test would leak into the next.
	/// </summary>
	public JobTests()
	{
		GDEDataManager.Init("gde_data");
		ZallalinSDK.Instance().paid = false;
		ZallalinSDK.Instance().watched = false;
		System.Console.SetOut(log);
	}

	/// <summary>
	/// Both properties are read again on every access, so after an arrow press or a purchase Car
	/// returns the car now selected, not the one from before.
	/// </summary>
	static GDEUserData User { get { return Main.Sington().GetUserData(); } }
	static GDECarData Car { get { return Garage.single.GetNowCar(); } }

	/// <summary>
	/// The lines used here take three forms: "&lt;object path&gt; &lt;method&gt;", "wait
	/// &lt;seconds&gt;" and "key &lt;letter&gt;".
	/// </summary>
	static void Do(params string[] lines)
	{
		foreach (string line in lines)
			Program.Run(line);
	}

	/// <summary>
	/// GameObject.Find returns null for a missing or inactive object, so here a missing path throws
	/// NullReferenceException instead of failing an assert.
	/// </summary>
	static T Get<T>(string path)
	{
		return GameObject.Find(path).GetComponent<T>();
	}

	static string Text(string path)
	{
		return Get<Text>(path).text;
	}

	/// <summary>
	/// An object that is hidden by deactivation counts as not shown.
	/// </summary>
	static bool Shown(string path)
	{
		return GameObject.Find(path) != null;
	}

	/// <summary>
	/// Tile("Cars", 2) resolves to the path "Cars/Plane/ItemListInfo_[2]".
	/// </summary>
	static ItemBuyButton Tile(string list, int i)
	{
		return Get<ItemBuyButton>(list + "/Plane/ItemListInfo_[" + i + "]");
	}

	static string Scene()
	{
		return SceneManager.GetActiveScene().name;
	}

	[Fact]
	public void GarageOpensOnTheSavedCar()
	{
		// nowcar is set before the scene starts, so the garage must open on the saved car rather
		// than on the first one.
		User.nowcar = "Car2";
		Program.Start("Garage");
		Assert.Equal("Party Bus", Text("CarName"));
		Assert.Equal("3000", Text("CarMoney"));
		Assert.Equal("$1.99", Text("CarNeedRealMoneyText"));
		// The sliders hold stats divided by 120: a value of 70 gives 70/120 and a maximum of 115
		// gives 115/120.
		Assert.Equal(70f / 120, Get<Slider>("Speed").value);
		Assert.Equal(115f / 120, Get<Slider>("SpeedMax").value);
		Assert.True(Shown("CarLock"));
		Assert.Equal("Car3", Tile("Cars", 2).data.Key);
		Assert.True(Shown("DailyBonus"));
	}

	[Fact]
	public void DailyBonusIsCollectedOnceADay()
	{
		Program.Start("Garage");
		Do("DailyBonus OnCollect");
		// Calls the collect again, this time directly on the component. The balance must still be
		// 2500 afterwards, and the panel must stay hidden after the garage reloads.
		Garage.single.daily.GetComponent<DailyBonusCtrl>().OnCollect();
		Assert.Equal(2500, User.money);
		Assert.False(Shown("DailyBonus"));
		Program.Start("Garage");
		Assert.False(Shown("DailyBonus"));
	}

	[Fact]
	public void ArrowsClampAndTilesChooseTheCar()
	{
		Program.Start("Garage");
		// Left at index 0 stays at 0. Three presses of Right stop at 2, the last of the three car
		// tiles.
		Do("Garage OnLeft");
		Assert.Equal(0, Garage.single.nowCar);
		Do("Garage OnRight", "Garage OnRight", "Garage OnRight");
		Assert.Equal(2, Garage.single.nowCar);
		Do("Cars/Plane/ItemListInfo_[1] OnClick");
		Assert.Equal("Party Bus", Text("CarName"));
		Assert.Equal("3000", Text("Cars/BuyPanel/Money"));
	}

	[Fact]
	public void BuyingACarTakesItsPriceOrOffersTheShop()
	{
		Program.Start("Garage");
		User.money = 3000;
		// Starts from a balance of exactly 3000, the same as the price, so a successful purchase
		// leaves 3000 - 3000 = 0. The later check on tile 0 confirms that the list order survives
		// the unlock.
		Do("Garage OnRight", "Garage BuyCar", "Info OnYes");
		Assert.True(Car.isunlcok);
		Assert.Equal(0, User.money);
		Assert.False(Shown("CarLock"));
		Assert.True(Tile("Cars", 1).data.isunlcok);
		Assert.Equal("Car1", Tile("Cars", 0).data.Key);
		// With 0 left, the next car is refused. Answering yes to the shortfall message must open
		// the shop.
		Do("Garage OnRight", "Garage BuyCar", "Info OnYes");
		Assert.False(Car.isunlcok);
		Assert.StartsWith("Not enough cash!", Text("Info/Text"));
		Do("Info OnYes");
		Assert.True(Shown("Shop"));
	}

	[Fact]
	public void RealMoneyChangesNothingUntilPaid()
	{
		Program.Start("Garage");
		ZallalinSDK.Instance().watched = true;
		// watched is already true here, yet OnWatch on the car panel must not unlock the car. Only
		// the paid billing call does.
		Do("Cars/Plane/ItemListInfo_[1] OnClick", "Garage OnRealMoneyBuy", "Cars/BuyPanel OnRealMoney", "Cars/BuyPanel OnWatch");
		Assert.Contains("billing car2_buy: unpaid", log.ToString());
		Assert.False(Car.isunlcok);
		ZallalinSDK.Instance().paid = true;
		Do("Cars/BuyPanel OnRealMoney");
		Assert.True(Car.isunlcok);
		Assert.Contains("ads: banner off", log.ToString());
		// A full upgrade jumps straight to level 5 and removes the upgrade button.
		Do("Garage OnFullUpdate");
		Assert.Equal(5, Car.nowLevel);
		Assert.False(Shown("UpgradeButton"));
	}

	[Fact]
	public void UpgradingTakesCashUpToLevelFive()
	{
		Program.Start("Garage");
		Do("Garage OnClickUpdate", "Info OnYes");
		Assert.Equal(1, Car.nowLevel);
		Assert.Equal(1500, User.money);
		Assert.Equal(68f / 120, Get<Slider>("Speed").value);
		// Jumps from level 1 to level 4, so a single paid upgrade reaches the cap of 5. At the
		// cap, even 499 still yields the "Not enough cash!" message, and the level stays 5.
		Car.nowLevel = 4;
		Do("Garage OnClickUpdate", "Info OnYes");
		Assert.False(Shown("UpgradeButton"));
		User.money = 499;
		Do("Garage OnClickUpdate", "Info OnYes");
		Assert.Equal(5, Car.nowLevel);
		Assert.StartsWith("Not enough cash!", Text("Info/Text"));
	}

	[Fact]
	public void PaintsApplyOrAreBoughtForCash()
	{
		Program.Start("Garage");
		// On the locked second car, the paint tab refuses and the car tab stays white.
		Do("Garage OnRight", "Garage PaintClick");
		Assert.Equal(Color.white, Get<Image>("carTab").color);
		Do("Garage OnLeft", "Garage PaintClick", "Paints/Plane/ItemListInfo_[1] OnClick", "Paints/BuyPanel OnWatch");
		Assert.Equal(Color.white, Get<Image>("paintTab").color);
		Assert.False(Tile("Paints", 1).data.isunlcok);
		// 299 is one short of the 300 paint price. Answering no must restore the Watch button that
		// HideButton hid.
		User.money = 299;
		Do("Paints/BuyPanel OnMoney");
		Get<NewUnlockItem>("Paints/BuyPanel").HideButton();
		Do("Info OnNo");
		Assert.True(Shown("Paints/BuyPanel/Watch"));
		User.money = 300;
		// With exactly 300, the buy succeeds: the balance drops to 0, the paint is applied to the
		// car, the panel closes and the tile shows its colour.
		Do("Paints/BuyPanel OnMoney");
		Assert.Equal(0, User.money);
		Assert.Same(Tile("Paints", 1).data, Car.nowpaint);
		Assert.False(Shown("Paints/BuyPanel"));
		Assert.Equal(new Color(1, 0.4f, 0.2f, 1), Tile("Paints", 1).paintColor.color);
		Do("Paints/Plane/ItemListInfo_[0] OnClick");
		Assert.Same(Tile("Paints", 0).data, Car.nowpaint);
	}

	[Fact]
	public void WheelsAreBoughtAfterAWatchedVideo()
	{
		Program.Start("Garage");
		User.money = 0;
		// With 0 money, confirming the shortfall opens the shop. A watched video then both unlocks
		// and fits the wheel.
		Do("Garage WheelClick", "Wheels/Plane/ItemListInfo_[1] OnClick", "Wheels/BuyPanel OnMoney", "Info OnYes");
		Assert.True(Shown("Shop"));
		ZallalinSDK.Instance().watched = true;
		Do("Wheels/BuyPanel OnWatch");
		Assert.Same(Tile("Wheels", 1).data, Car.nowwheel);
		Assert.True(Car.nowwheel.isunlcok);
	}

	[Fact]
	public void TabsMarkTheChosenOne()
	{
		Program.Start("Garage");
		// On a locked car, the upgrade tab leaves the buy panel open. After moving back to the
		// first car, it takes the tab, white marks the chosen tab and 0.5 red marks the others.
		Do("Cars/Plane/ItemListInfo_[1] OnClick", "Garage UpgardeClick");
		Assert.True(Shown("Cars/BuyPanel"));
		Do("Garage OnLeft", "Garage UpgardeClick");
		Assert.Equal(Color.white, Get<Image>("upgradeTab").color);
		Assert.Equal(0.5f, Get<Image>("carTab").color.r);
		Assert.False(Shown("Cars/BuyPanel"));
		Do("Garage BoardClick");
		Assert.True(Shown("BoardBanner"));
		Assert.False(Shown("PaintBanner"));
		Assert.Equal(0.5f, Get<Image>("WheelButton").color.r);
		Do("Garage CarClick");
		Assert.Equal(Color.white, Get<Image>("carTab").color);
	}

	[Fact]
	public void NotificationsFromAnotherSenderReachTheGarage()
	{
		Program.Start("Garage");
		// Notifications are posted with tiles as senders, not through clicks. ChangeBoard is sent
		// with a wheel tile and plays the same WheelUpdate sound as ChangeWheel.
		NotificationCenter.DefaultCenter.PostNotification(Tile("Paints", 1), "ChangeColor");
		NotificationCenter.DefaultCenter.PostNotification(Tile("Wheels", 1), "ChangeWheel");
		NotificationCenter.DefaultCenter.PostNotification(Tile("Wheels", 0), "ChangeBoard");
		Assert.Equal("Car1Paint2", Car.nowpaint.Key);
		Assert.Equal("Car1Wheel2", Car.nowwheel.Key);
		Assert.Contains("sound: Paint\nsound: WheelUpdate\nsound: WheelUpdate", log.ToString());
	}

	[Fact]
	public void BackClosesTheLastWindowThenLeavesForCover()
	{
		Program.Start("Garage");
		// Back first closes the level list while the daily bonus stays open. Two more presses
		// followed by a two-second wait end in Cover.
		Do("Garage Play", "Garage OnBack");
		Assert.False(Shown("LevelSelect"));
		Assert.True(Shown("DailyBonus"));
		Do("Garage OnBack", "Garage OnBack", "wait 2");
		Assert.Equal("Cover", Scene());
	}

	[Fact]
	public void PlayListsTheLevelsOfAScene()
	{
		Program.Start("Garage");
		Do("Garage OnRight", "Garage Play", "Scene1 OnClick");
		Assert.Equal("Car2", User.nowcar);
		Assert.Equal("1", Text("Level1/Number"));
		Assert.True(Get<LevelIcon>("Level1").stars[1].enabled);
		Assert.False(Get<LevelIcon>("Level1").stars[2].enabled);
		Assert.True(Shown("Level2/Lock"));
		// A locked level icon shows an empty number and a lock.
		Assert.Equal("", Text("Level2/Number"));
		Do("Scene2 OnClick");
		Assert.Equal("4", Text("Level1/Number"));
		GDELevelDataData level6;
		Main.Sington().GetGameDate().TryGetCustom("Level6", out level6);
		// Moves level 6 into Scene1. Scene1 then gains a fourth, locked icon, and Scene2 keeps
		// starting at 4 but loses its third icon.
		level6.belongscene = "Scene1";
		Do("Scene1 OnClick");
		Assert.True(Shown("Level4/Lock"));
		Do("Scene2 OnClick");
		Assert.Equal("4", Text("Level1/Number"));
		Assert.False(Shown("Level3"));
		Do("LevelSelect Back", "wait 0.0625");
		Assert.Equal("Garage", Scene());
	}

	[Fact]
	public void AnUnlockedLevelLoadsTheGameAndALockedOneOnlyClicks()
	{
		Program.Start("Garage");
		// Clicking the locked Level2 changes neither the scene nor nowlevel. In Scene2, icon
		// Level1 stands for level 4.
		Do("Garage Play", "Scene2 OnClick", "Level2 OnClick");
		Assert.Equal("Garage", Scene());
		Assert.Equal(1, User.nowlevel);
		Do("Level1 OnClick");
		Assert.Equal(4, User.nowlevel);
		Assert.Equal("Loading", Scene());
		Do("wait 0.0625");
		Assert.Equal("ingame", Scene());
	}

	[Fact]
	public void LoadingShowsTheProgressTruncated()
	{
		// The target scene is set before Loading starts, so the bar can move from 0% to 100% and
		// then hand over to ingame.
		Loading.LoadScene("ingame", "Loading");
		Program.Start("Loading");
		Text percent = Get<Text>("Percent");
		Image fill = Get<Image>("Fill");
		Assert.Equal("0%", percent.text);
		Assert.Equal(0, fill.fillAmount);
		Do("wait 0.03125");
		Assert.Equal("100%", percent.text);
		Assert.Equal(1, fill.fillAmount);
		Assert.Equal("ingame", Scene());
		LoadingAnimate animate = new GameObject("Test").AddComponent<LoadingAnimate>();
		animate.loadingHundredPercentText = percent;
		// 0.999 shows "99%", so the percentage is truncated, not rounded up to 100.
		animate.FreshState(0.999f);
		Assert.Equal("99%", percent.text);
	}

	[Fact]
	public void HelpScreenShowsHelpOnEnableAndLeaves()
	{
		Program.Start("Cover");
		GameObject screen = GameObject.Find("HelpScreen");
		// Hiding Help and then toggling the screen off and on checks that enabling the screen
		// shows Help again by itself.
		UITween.HideTween("Help");
		screen.SetActive(false);
		screen.SetActive(true);
		Assert.True(Shown("Help"));
		Do("HelpScreen OnPlay", "wait 2");
		Assert.Equal("SceneSelect", Scene());
		Program.Start("Cover");
		Do("HelpScreen OnBack", "wait 2");
		Assert.Equal("Cover", Scene());
	}

	/// <summary>
	/// The notification center calls these methods by the posted name. Each call is recorded in
	/// heard, in arrival order.
	/// </summary>
	public class Listener : MonoBehaviour
	{
		public List<string> heard = new List<string>();

		void RideCar(NotificationCenter.Notification note)
		{
			// The data value is the boarded component. Unity prints it in its usual format, "Car
			// (GoUpTriger)".
			heard.Add("RideCar " + note.data["RideCar"]);
		}

		void UnRideCar(NotificationCenter.Notification note)
		{
			heard.Add("UnRideCar");
		}
	}

	[Fact]
	public void VBoardsAndCLeavesAfterAOneSecondFade()
	{
		Program.Start("ingame");
		Listener listener = new GameObject("Listener").AddComponent<Listener>();
		NotificationCenter.DefaultCenter.AddObserver(listener, "RideCar");
		NotificationCenter.DefaultCenter.AddObserver(listener, "UnRideCar");
		VehicleController car = Get<VehicleController>("Car");
		// The clone gets Unity's "(Clone)" suffix, so Find("Car") still returns the original. The
		// first V press happens before any trigger is entered and must not board.
		Object.Instantiate(car.gameObject);
		Do("key V", "wait 1");
		Assert.False(car.isCanUse);
		car.gameObject.SendMessage("OnTriggerEnter", new Collider());
		// 0.96875 + 0.03125 = 1 second. The car must still be unusable just before that point and
		// usable right after it.
		Do("key V", "wait 0.96875");
		Assert.False(car.isCanUse);
		Do("wait 0.03125");
		Assert.True(car.isCanUse);
		Do("key C", "wait 1");
		Assert.False(car.isCanUse);
		Assert.Equal(new List<string> { "RideCar Car (GoUpTriger)", "UnRideCar" }, listener.heard);
		Assert.Contains("sound: Ride", log.ToString());
		car.gameObject.SendMessage("OnTriggerExit", new Collider());
		Assert.False(Get<GoUpTriger>("Car").havePeople);
	}

	[Fact]
	public void LampProjectorIsOnOnlyWhileVisible()
	{
		Program.Start("ingame");
		Projector projector = Get<Projector>("Lamp");
		Assert.False(projector.enabled);
		Do("Lamp OnBecameVisible");
		Assert.True(projector.enabled);
		Do("Lamp OnBecameInvisible");
		Assert.False(projector.enabled);
	}

	[Fact]
	public void LightCyclesRedGreenBlueBackAndForth()
	{
		Program.Start("ingame");
		// 0.46875 is 0.03125 short of half a second. Each sample therefore lands just before a
		// half-second mark, where the expected colour sequence is red, green, blue, green, red,
		// white, red.
		Do("wait 0.46875");
		foreach (Color color in new Color[] { Color.red, Color.green, Color.blue, Color.green, Color.red, Color.white, Color.red })
		{
			Assert.Equal(color, Get<Light>("Light").color);
			Do("wait 0.5");
		}
	}

	[Fact]
	public void LevelCreatorKeepsFourMissionsAndOneFinal()
	{
		Program.Start("ingame");
		Do("LevelCreator CreatLevel");
		int missions = 0, finals = 0;
		// Counts the shown objects among six Mission and six Final names. Exactly four missions
		// and one final must remain, and the start point must share its x with one of the
		// missions.
		for (int i = 1; i <= 6; i++)
		{
			missions += Shown("Mission" + i) ? 1 : 0;
			finals += Shown("Final" + i) ? 1 : 0;
		}
		Assert.Equal(4, missions);
		Assert.Equal(1, finals);
		Vector3 start = Get<LevelCreator>("LevelCreator").startpoint.position;
		Assert.Equal(2.5f, start.y);
		Assert.Contains(Get<LevelCreator>("LevelCreator").missionlist, m => m.transform.position.x == start.x);
	}
}
