/*
 * Builds and refreshes a list of ItemBuyButton entries by cloning a template under a panel, one
 * clone per data item, and tracks which entry is selected. The first CreatList or CreateCarList
 * call creates the entries and sets isFreash. After that, calls only reload data into the existing
 * entries by position, so the data count must not exceed the number of entries. Car lists convert
 * each car record into item data first. Highlighting is driven by CheckSelect when an entry is
 * clicked.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class ItemListCtrl : MonoBehaviour {

    public RectTransform plane;
    public GameObject copyobj;
    Vector2 startpos;
    /// <summary>
    /// Step between entries: entry i sits at startpos + i × offectDistance. With a start of (0,0)
    /// and an offset of (0,-120), the third entry lands at (0,-240).
    /// </summary>
    public Vector2 offectDistance;
    public List<GameObject> list = new List<GameObject>();
    public bool isScroll;
    public bool isFreash;

    /// <summary>
    /// -1 means nothing chosen yet.
    /// </summary>
    public int NowItemIndex = -1;

    public List<ItemBuyButton> itemlist = new List<ItemBuyButton>();

    public ItemType itemType;

    public enum ItemType
    {
        paint,
        wheel,
        car
    }


	// Use this for initialization
	void Start () 
    {
        // The template stays hidden so only the clones show. Each clone is switched on when it is
        // created.
        copyobj.SetActive(false);
	}

    
    public void DefaultOnCilic(int index)
    {
        // Passing false applies the item without playing its sound.
        itemlist[index].OnClick(false);
    }

    /// <summary>
    /// Matches by reference. If no entry holds this exact data object, i stays 0 and the first
    /// entry is clicked.
    /// </summary>
    public void DefaultOnCilic(GameDataEditor.GDEItemData item)
    {
        int i = 0;
        for (int j = 0; j < itemlist.Count; j++)
        {
            if (itemlist[j].data == item)
            {
                i = j;
                break;
            }
        }

        DefaultOnCilic(i);
    }


    /// <summary>
    /// 创建列表
    /// </summary>
    /// <param name="datas"></param>
    public void CreatList(List<GameDataEditor.GDEItemData> datas)
    {
        if(isFreash)
        {
            FreashData(datas);
            return;
        }

        Debug.Log("创建列表:" + itemType .ToString());
        list = new List<GameObject>(); // 清除存储
        // The template's own position is the anchor for every clone.
        startpos = copyobj.GetComponent<RectTransform>().anchoredPosition;
        if (isScroll)
        {
            // The scroll panel's height covers all entries, and its width is fixed at 140. Five
            // items with offset.y of -120 give a height of 600.
            plane.sizeDelta = new Vector2(140, datas.Count * Mathf.Abs(offectDistance.y));
            plane.GetComponent<Image>().enabled = false;
        }
        for (int i = 0; i < datas.Count; i++)
        {
            GameObject go = (GameObject)GameObject.Instantiate(copyobj);
            go.transform.SetParent(plane);
            go.transform.localScale = Vector3.one;
            go.SetActive(true);
            go.name = "ItemListInfo_[" + i + "]";  // 重新命名
            //重新计算位置
            go.GetComponent<RectTransform>().anchoredPosition = new Vector2(startpos.x + i * offectDistance.x, startpos.y + i * offectDistance.y);
            ItemBuyButton  itemcall =  go.GetComponent<ItemBuyButton>();
            itemcall.nowIndex = i;
            list.Add(go);
            itemlist.Add(itemcall);
            itemcall.LoadData( datas[i]);
        }
        isFreash = true;
    }


    /// <summary>
    /// Reloads by index, so the data must be in the same order as the entries. More data items than
    /// entries throws an out-of-range exception.
    /// </summary>
    public void FreashData(List<GameDataEditor.GDEItemData> datas)
    {
        isFreash = true;
        for (int i = 0; i < datas.Count; i++)
        {
            itemlist[i].LoadData(datas[i]);
        }
    }

    /// <summary>
    /// On the first call this builds the list and clicks the entry at index. Later calls ignore
    /// both datas and index and only reload the current car's entry.
    /// </summary>
    public void CreateCarList(List<GameDataEditor.GDECarData> datas, int index = 0)
    {
        if(isFreash)
        {
            FreashCarData();
            return;
        }

        List<GameDataEditor.GDEItemData> items = new List<GameDataEditor.GDEItemData>();

        for(int i =0; i < datas.Count; i++)
        {
            items.Add(CreateItemData(datas[i]));
        }

        CreatList(items);
        DefaultOnCilic(index);
    }

    public void FreashCarData()
    {
        itemlist[Garage.single.nowCar].LoadData(CreateItemData(Garage.single.GetNowCar()));
    }

    /// <summary>
    /// Wraps a car record as item data. The car key doubles as the icon name, and the tint is white
    /// so the sprite shows unchanged.
    /// </summary>
    public GameDataEditor.GDEItemData CreateItemData(GameDataEditor.GDECarData data)
    {
        GameDataEditor.GDEItemData itemdata = new GameDataEditor.GDEItemData(data.Key);

        itemdata.isunlcok = data.isunlcok;
        itemdata.money = data.money ;
        Debug.Log(data.Key + ":" + data.money);
        itemdata.paintcolor = Color.white;
        itemdata.icon = data.Key;
        return itemdata;
    }

    // 检查被选中那个
    public void CheckSelectItem()
    {
        // Highlights entries matching the current car's paint or wheel key. It never switches any
        // highlight off, and car lists are skipped.
        for (int i = 0; i < itemlist.Count; i++)
        {
            if(itemType == ItemType.paint)
            {
                if(Garage.single.GetNowCar().nowpaint.Key == itemlist[i].data.Key)
                    itemlist[i].SelectImage.enabled = true;
            }

            if (itemType == ItemType.wheel )
            {
                if (Garage.single.GetNowCar().nowwheel.Key == itemlist[i].data.Key)
                    itemlist[i].SelectImage.enabled = true;
            }
        }
    }


    /// <summary>
    /// 检查那个被选中了
    /// </summary>
    /// <param name="item"></param>
    public void CheckSelect(ItemBuyButton item)
    {
        // Leaves exactly one highlight on when item is in the list, and none when it is not.
        for (int i = 0; i < itemlist.Count; i++)
        {
           
            if (item == itemlist[i])
            {
                itemlist[i].SelectImage.enabled = true;
            }
            else
            {
                itemlist[i].SelectImage.enabled = false;
            }
        }
    }
}
