// The host's part of the scenes: builds in code, with the objects and references that their
// scripts need, the scenes that Unity would load from its files.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Scenes
{
	/// <summary>
	/// Keys must equal the names passed to LoadScene, so the lower-case "ingame" matters; a name
	/// with no builder still loads, as an empty scene, because Apply builds only when it finds one.
	/// </summary>
	public static void Register()
	{
		SceneManager.builders["Garage"] = BuildGarage;
		SceneManager.builders["Loading"] = BuildLoading;
		SceneManager.builders["ingame"] = BuildIngame;
		SceneManager.builders["Cover"] = BuildCover;
	}

	static GameObject Obj(string name, Transform parent)
	{
		GameObject g = new GameObject(name);
		g.transform.SetParent(parent);
		return g;
	}

	/// <summary>
	/// Builders run while SceneManager.building is set, so AddComponent does not call Awake yet;
	/// Apply wakes the finished roots afterwards, which is why every field assigned below is in
	/// place when Awake reads it.
	/// </summary>
	static T Make<T>(string name, Transform parent = null) where T : Component, new()
	{
		return Obj(name, parent).AddComponent<T>();
	}

	static void BuildGarage()
	{
		Garage garage = Make<Garage>("Garage");
		Transform t = garage.transform;
		garage.busSpace = Obj("BusSpace", t).transform;
		garage.carNeedMoney = Make<Text>("CarMoney", t);
		garage.upDateNeedMoney = Make<Text>("UpgradeMoney", t);
		garage.fullDateNeedMoney = Make<Text>("FullUpgradeMoney", t);
		Make<Text>("CarName", t);
		Make<Text>("CarNeedRealMoneyText", t);
		garage.speedLevel = Make<Slider>("Speed", t);
		garage.speedMaxLevel = Make<Slider>("SpeedMax", t);
		garage.handlLevel = Make<Slider>("Handling", t);
		garage.handlMaxLevel = Make<Slider>("HandlingMax", t);
		garage.carls = List("Cars", t, ItemBuyButton.ItemType.car);
		garage.paints = List("Paints", t, ItemBuyButton.ItemType.paint);
		garage.wheels = List("Wheels", t, ItemBuyButton.ItemType.wheel);
		foreach (string name in new string[] { "BoardButton", "PaintButton", "WheelButton" })
			Make<Image>(name, t);
		foreach (string name in new string[] { "CarLock", "UpgradeButton", "PaintBanner", "WheelBanner", "BoardBanner" })
		{
			// The name is the key for UITween.ShowTween and HideTween, and shown is read in Awake,
			// so CarLock and BoardBanner start hidden and the other three start visible.
			UITween element = Make<Text>(name, t).gameObject.AddComponent<UITween>();
			element.GetComponent<Text>().text = name;
			element.shown = name != "CarLock" && name != "BoardBanner";
		}
		foreach (string state in new string[] { "car", "paint", "wheel", "upgrade" })
		{
			// ChangeImageState("Garage", "car") then whitens carTab and grays paintTab, wheelTab
			// and upgradeTab.
			ChangeImage tab = Make<Image>(state + "Tab", t).gameObject.AddComponent<ChangeImage>();
			tab.group = "Garage";
			tab.state = state;
		}
		// GameWindowInterface.Awake hides each window, so all three start closed until OpenWindow
		// is given their enum value.
		garage.daily = Window<DailyBonusCtrl>("DailyBonus", GameWindow.DailyBonus).gameObject;
		Window<GameWindowInterface>("Shop", GameWindow.Shop);
		LevelSelect select = Window<LevelSelect>("LevelSelect", GameWindow.LevelSelect);
		select.maker = Make<LevelListMaker>("Levels", select.transform);
		// Template for LevelListMaker.MakeList: it is made inactive so it never shows, and each
		// clone, named Level1, Level2 and on, has its levelText, lock and stars remapped by
		// Instantiate to its own children.
		LevelIcon icon = Make<LevelIcon>("Level", select.maker.transform);
		icon.levelText = Make<Text>("Number", icon.transform);
		icon.lockimage = Make<Image>("Lock", icon.transform);
		icon.star = Make<Image>("Stars", icon.transform);
		icon.stars = new Image[3];
		for (int i = 0; i < 3; i++)
			icon.stars[i] = Make<Image>("Star" + (i + 1), icon.star.transform);
		icon.gameObject.SetActive(false);
		select.maker.levelIcon = icon.gameObject;
		for (int i = 1; i <= 2; i++)
		{
			SceneSelectMap map = Make<SceneSelectMap>("Scene" + i, select.transform);
			// Scene1 and Scene2 are the keys SceneSelectMap.Awake looks up in the game data; a
			// missing key leaves nowScene null.
			map.sceneKey = "Scene" + i;
			map.levelSelect = select;
		}
		// InfoWindowsCtrl.Awake makes this the one shared question window and hides it; info is
		// where AddInfo writes the question.
		InfoWindowsCtrl info = Make<InfoWindowsCtrl>("Info");
		info.info = Make<Text>("Text", info.transform);
	}

	static T Window<T>(string name, GameWindow window) where T : GameWindowInterface, new()
	{
		T w = Make<T>(name);
		w.window = window;
		Make<Text>("Title", w.transform).text = name;
		return w;
	}

	/// <summary>A list with its hidden tile template and its buy panel.</summary>
	static ItemListCtrl List(string name, Transform parent, ItemBuyButton.ItemType type)
	{
		ItemListCtrl list = Make<ItemListCtrl>(name, parent);
		// Converts by name, so ItemBuyButton.ItemType.car becomes ItemListCtrl.ItemType.car;
		// Enum.Parse throws if the second enum lacks that name.
		list.itemType = (ItemListCtrl.ItemType)Enum.Parse(typeof(ItemListCtrl.ItemType), type.ToString());
		// The cast holds because every GameObject in the stub gets a RectTransform.
		list.plane = (RectTransform)Obj("Plane", list.transform).transform;
		list.offectDistance = new Vector2(0, -60);
		NewUnlockItem panel = Make<NewUnlockItem>("BuyPanel", list.transform);
		panel.moneyText = Make<Text>("Money", panel.transform);
		panel.realMoneyText = Make<Text>("RealMoney", panel.transform);
		// NewUnlockItem.Show toggles this object and watchButton against each other, so a panel
		// shows either the real-money price or the watch button.
		panel.realMoneyButton = panel.realMoneyText.gameObject;
		panel.watchButton = Obj("Watch", panel.transform);
		panel.gameObject.SetActive(false);
		ItemBuyButton tile = Make<ItemBuyButton>("Tile", list.transform);
		tile.datalist = list;
		tile.type = type;
		tile.buyUnlcokButton = panel;
		tile.button = tile.gameObject.AddComponent<Image>();
		tile.SelectImage = Make<Image>("Select", tile.transform);
		tile.paintColor = Make<Image>("Color", tile.transform);
		tile.carlock = Make<Image>("Lock", tile.transform);
		tile.needmoney = Make<Text>("Money", tile.carlock.transform);
		list.copyobj = tile.gameObject;
		return list;
	}

	static void BuildLoading()
	{
		LoadingAnimate animate = Make<LoadingAnimate>("LoadingAnimate");
		// Loading.Start begins the async load of the scene named by Loading.LoadScene; the stub
		// completes it in the following frame.
		animate.loading = animate.gameObject.AddComponent<Loading>();
		animate.loadingFillImage = Make<Image>("Fill", animate.transform);
		animate.loadingHundredPercentText = Make<Text>("Percent", animate.transform);
	}

	static void BuildIngame()
	{
		GoUpTriger car = Make<GoUpTriger>("Car");
		car.car = car.gameObject;
		car.gameObject.AddComponent<VehicleController>();
		LampCull lamp = Make<LampCull>("Lamp");
		lamp.light = lamp.gameObject.AddComponent<Projector>();
		Make<Light>("Light").gameObject.AddComponent<LightChange>();
		LevelCreator creator = Make<LevelCreator>("LevelCreator");
		creator.missionlist = new List<GameObject>();
		creator.finallist = new List<GameObject>();
		for (int i = 1; i <= 6; i++)
		{
			GameObject mission = Obj("Mission" + i, creator.transform);
			// Missions sit 10 units apart along x, Mission1 at 10 up to Mission6 at 60.
			mission.transform.position = new Vector3(i * 10, 0, 0);
			creator.missionlist.Add(mission);
		}
		for (int i = 1; i <= 3; i++)
			creator.finallist.Add(Obj("Final" + i, creator.transform));
		creator.startpoint = Obj("StartPoint", creator.transform).transform;
	}

	static void BuildCover()
	{
		Make<Text>("Help").gameObject.AddComponent<UITween>().GetComponent<Text>().text = "V boards the car, C leaves it.";
		Make<HelpCtrl>("HelpScreen");
	}
}
