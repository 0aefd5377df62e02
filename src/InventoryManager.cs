/*
 * Fills the tagged inventory cells from the first Inventory row of the local SQLite database and
 * shows item details on hover or click. loadInventory clears every cell and decodes the row's JSON
 * content. It then filters items by category and writes each match's sprite and count into the
 * cells in numeric order, appending the item to the static target list. GetDetail later maps a
 * cell's number back into that list, so cell numbers and list positions must line up. OnGUI and
 * showItemDetail both rely on this to build their detail text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
public class InventoryManager : MonoBehaviour
{
    #region 变量
    DataService ds;
    /// <summary>
    /// Shared by every instance, with position n holding the item shown in cell n.
    /// </summary>
    static List<property> target = new List<property>();
    public Canvas ThisCanvas;
    //自定义的GUI皮肤
    public GUISkin guiSkin;
    #endregion


    #region 生命周期
    // Use this for initialization
    void Start()
    {
        ds = new DataService("tempDatabase.db");
        if (gameObject.GetComponent<Canvas>() != null)
        {
            loadInventory("property");
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
    //在Unity引擎的OnGUI函数中绘制
    void OnGUI()
    {
        //调用皮肤绘制界面
        GUI.skin = guiSkin;
        if (gameObject.GetComponent<Canvas>() != null)
        {
            //显示提示信息，这个非按钮，之前没有添加皮肤，这里添加皮肤，显示物品详细
            GameObject currentUI = RayCast.getCurrentUI(ThisCanvas);
            if (currentUI != null && currentUI.name.Contains("Item") && !currentUI.name.Equals("ItemDetail") && currentUI.GetComponent<Image>().sprite != null)
            {
                var detail = GetDetail(currentUI);
                if (detail != null)
                {
                    // Input.mousePosition counts y from the bottom and GUI counts it from the top,
                    // hence the flip.
                    GUI.Box(new Rect(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 300, 100), detail);
                }
            }
        }
    }

    #endregion




    #region UI功能
    public void showItemDetail()
    {
        var detailPanel = GameObject.Find("Canvas").transform.Find("ItemDialog").gameObject;

        Debug.Log(detailPanel);
        var detail = GetDetail(gameObject);
        if (gameObject.GetComponent<Image>().sprite != null && detail != null)
        {
            detailPanel.GetComponentsInChildren<Text>(true)[0].text = detail;
            detailPanel.GetComponentsInChildren<Image>(true)[1].sprite = gameObject.GetComponent<Image>().sprite;
            detailPanel.SetActive(true);
        }
    }

    //通过点击按钮的名字来获得对应的属性对象，空格子返回null
    string GetDetail(GameObject Item)
    {
        int targetIndex = 0;
        // The digits in the name give the index, e.g. "Item12" gives 12. A name without digits
        // fails to parse and leaves 0.
        Int32.TryParse(Regex.Replace(Item.name, "[^0-9]+", ""), out targetIndex);
        if (targetIndex >= target.Count) return null;
        return target[targetIndex].ToString();
    }
    /// <summary>
    /// 选择行李箱的那种物品分类，会更新行李箱的UI
    /// </summary>
    /// <param name="kindname">物品分类名</param>
    /**
     *  遍历物品，获得不是该分类的物品的位置，移除
     * 加载数据到集合中（动态数据）
     * */
    public void loadInventory(string kindname)
    {
        target.Clear();
        //首先清楚border里的所有物品，格子按名字里的序号排列，与GetDetail一致
        List<GameObject> border = new List<GameObject>(GameObject.FindGameObjectsWithTag("Item").OrderBy(cell => Int32.Parse(Regex.Replace(cell.name, "[^0-9]+", ""))));
        foreach (GameObject cell in border)
        {
            cell.GetComponent<Image>().sprite = Imagepath2sprite.getSprite("Assets/Resources/Sprites/UI/Cell.png");
            foreach (Text tmpTxt in cell.GetComponentsInChildren<Text>())
            {
                tmpTxt.text = "";
            }
        }
        var invenList = ds.GetTable<Inventory>();
        int border_index = 0;
        foreach (Inventory inven in invenList)
        {
            //解析字典。里面包含物品属性：属性所携带数量
            var proAndHeldNum = JsonMapper.ToObject<Dictionary<string, int>>(inven.content);
            foreach (KeyValuePair<string, int> pair in proAndHeldNum)
            {
                //存入臨時數據
                property pro = JsonMapper.ToObject<property>(pair.Key);
                // "property" shows every item, and any other kind keeps only items whose image
                // path contains it. There must be at least as many cells as matches, or ElementAt
                // throws.
                if (kindname.Equals("property") || pro.imagePath.Contains(kindname))
                {
                    target.Add(pro);
                    //物品贴图显示在行李箱的按钮上
                    border.ElementAt(border_index).GetComponent<Image>().sprite = Imagepath2sprite.getSprite(pro.imagePath);
                    border.ElementAt(border_index).GetComponentInChildren<Text>().text = pair.Value + "";
                    border_index++;
                }
            }
            break;//只有一个玩家，只要数据库有一个数据就加载进列表
        }
        Debug.Log("loadInventory:" + kindname + target.Count);
    }




    /// <summary>
    /// 根据按钮名字获得物品种类，用于显示行李箱的类别
    /// </summary>
    public void kindsSelectBtn()
    {
        // A button named "WeaponBtn", for example, loads the "Weapon" category.
        String name = gameObject.name.Replace("Btn", "");
        loadInventory(name);
        Debug.Log("kindsSelectBtn:" + name);
    }

    #endregion

}
