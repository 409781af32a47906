/*
 * One entry in a garage item list, showing a paint, wheel or car as locked or unlocked.
 * ItemListCtrl clones it, sets nowIndex and calls LoadData. A click first marks this entry as
 * selected in the list. Then it either applies the item through Garage or, if the item is locked,
 * sets up the shared purchase button with a buy callback and a success callback. A purchase
 * unlocks the data, refreshes the visuals and applies the item.
 */
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;

public class ItemBuyButton : MonoBehaviour {

    public ItemListCtrl datalist;

    public int nowIndex;

    public Image SelectImage;

    public Image paintColor;

    public Image button;

    public Image carlock;

    public Text needmoney;

    public GameDataEditor.GDEItemData data;

    public ItemType type;

    public NewUnlockItem buyUnlcokButton;

    public enum ItemType
    { 
      wheel,
      paint,
      car
    }

	// Use this for initialization
	void Start () 
    {
	 
	}
	

    public void LoadData(GameDataEditor.GDEItemData ndata)
    {
        data = ndata;

        if (data.isunlcok)
        {
            SetUnLock();
        }
        else
        {
            SetLock();
        }
    }


    public void OnClick( bool isSound = true)
    {
        datalist.CheckSelect(this);

        if (data.isunlcok)
        {
            // Clicking a different car switches Garage's current car and rebuilds the page.
            // Clicking the current car falls through to ChangeData, which has no car case, so
            // nothing is applied.
            if (type == ItemType.car && datalist.NowItemIndex !=  nowIndex) // 车是不能直接点的
            {
                Garage.single.nowCar = nowIndex;
                datalist.NowItemIndex = nowIndex;
                Garage.single.FreashPage();
            }
            else
            {
                ChangeData(this,isSound);
            }
            buyUnlcokButton.HideButton();
        }
        else
        {
            // A locked car that is not current becomes current, then gets the real-money button
            // with its key and price. A locked car that is already current matches neither branch,
            // so the purchase button keeps its last setup.
            if (type == ItemType.car && datalist.NowItemIndex !=  nowIndex)
            {
                 Garage.single.nowCar = nowIndex;
                datalist.NowItemIndex = nowIndex;
                Garage.single.FreashPage();
                 buyUnlcokButton.SetRealMoneyButton(data.money.ToString(), Garage.single.GetNowCar().buycarkeykey, Garage.single.GetNowCar().buycarneedrealmoney, ()=>{ Garage.single.BuyCar(); }, ()=>{ Garage.single.BuySucceeded();});
            }
            else if (type != ItemType.car)
            {
                buyUnlcokButton.SetMoneyButton(data.money.ToString(), () => { BuyYes(); }, () =>  { WatchBuyOk(); });
            }
            

        }
          
    }

    /// <summary>
    /// Shared success path, used both by BuyYes and as the purchase button's second callback. It
    /// flips the flag on the data object this entry holds, redraws the entry, applies the item and
    /// hides the button.
    /// </summary>
    void WatchBuyOk()
    {
        data.isunlcok = true;
        SetUnLock();
        ChangeData(this, true);
        buyUnlcokButton.HideButton();
        MasterAudio.PlaySound("Buy");
    }

    void ChangeData(ItemBuyButton item, bool isSound)
    {
        if (type == ItemType.paint)
        {
            Garage.single.ChangeColor(item, isSound);
        }

        if (type == ItemType.wheel)
        {
            Garage.single.ChangeWheel(item, isSound);
        }

    }

    void BuyYes()
    {
        // Cash check. With 500 money and a price of 300, the balance drops to 200 and the item
        // unlocks. If cash is short, an info window opens, and GoShop is reached only through the
        // string passed there, so it must keep its name.
        if (Main.Sington().GetUserData().money >= data.money)
        {
            Main.Sington().GetUserData().money -= data.money;
            WatchBuyOk();
        }
        else
        {
            InfoWindowsCtrl.AddInfo(gameObject, "Not enough cash!\nDo you wanna buy some?","GoShop",false,"OnClick");
        }
    }




    void GoShop()
    {
        GameWindowInterface.OpenWindow(GameWindow.Shop, false);
    }


    void SetLock()
    {
        // Paint entries show their own colour at half brightness but fully opaque. For example,
        // (1,0,0,1) × 0.5 gives (0.5,0,0,0.5), and alpha is then set back to 1.
        var color = (data.paintcolor * 0.5f);
        if (type == ItemType.paint)
        {
          
            color.a = 1;
            paintColor.color = color;
        }


        // Wheel and car entries only swap in their icon sprite from Resources/Icon, named by
        // data.icon.
        if (type == ItemType.wheel)
        {
            color = Color.white * 0.5f;
            color.a = 1;
            paintColor.sprite = Resources.Load<Sprite>("Icon/" + data.icon);
        }

        if (type == ItemType.car)
        {
            color = Color.white * 0.5f;
            color.a = 1;
            paintColor.sprite = Resources.Load<Sprite>("Icon/" + data.icon);
        }

        // Every locked entry gets a half-grey button, the lock overlay and the price text.
        color = Color.white * 0.5f;
        color.a = 1;
        button.color = color;
        carlock.gameObject.SetActive(true);
        needmoney.text = string.Empty + data.money;
    }

    void SetUnLock()
    {
        // Paint keeps the item colour as its tint. Wheels and cars reset the tint to white so the
        // loaded sprite shows its own colours.
        paintColor.color = data.paintcolor;

        if (type == ItemType.wheel)
        {
            paintColor.sprite = Resources.Load<Sprite>("Icon/" + data.icon);
            paintColor.color = Color.white;
        }

        if (type == ItemType.car)
        {
            paintColor.sprite = Resources.Load<Sprite>("Icon/" + data.icon);
            paintColor.color = Color.white;
        }

        button.color = Color.white;
        carlock.gameObject.SetActive(false);
    }



}
