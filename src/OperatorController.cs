/*
 * Drives the operator screens. At start it loads every Operator row from the local SQLite database
 * and puts each portrait on the selection panel. Clicking an operator button shows that row's
 * portrait, weapon and attributes. The number in the button's name is matched against row order,
 * so button numbering and table order must agree. Two sample handlers fill equipment slots and
 * open an accessory picker whose buttons write their sprite back into the image that opened it.
 */
using System;
using System.Text.RegularExpressions;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
public class OperatorController : MonoBehaviour
{
    DataService ds;
    // Start is called before the first frame update
    void Start()
    {
        ds = new DataService("tempDatabase.db");
        //初始化显示干员
        var selectOperatorPanel = GameObject.Find("OperatorSelect");
        if (gameObject.GetComponent<Canvas>() != null)
        {
            var list = ds.GetTable<Operator>();

            // The panel's first two Image components are skipped, so the nth operator row lands in
            // image n + 2.
            int j = 2;
            var oprImgs = selectOperatorPanel.GetComponentsInChildren<Image>();
            foreach (Operator opr in list)
            {

                oprImgs[j].sprite = Imagepath2sprite.getSprite(opr.imagePath);
                Debug.Log(oprImgs[j].gameObject);
                j++;
            }
        }

    }


    //点击了干员按钮，在干员详情里显示数据
    public void operatorOnclick()
    {
        var SelectedOperatorPanel = GameObject.Find("SelectedOperatorDetail");
        //乐默安的gameObject


        Debug.Log(gameObject);
        var images = SelectedOperatorPanel.GetComponentsInChildren<Image>();
        var list = ds.GetTable<Operator>();
        Operator target = null;
        int index = 0;
        // "Operator3", for example, selects the fourth row in table order. A name without digits
        // makes int.Parse throw.
        int selectedIndex = int.Parse(Regex.Replace(gameObject.name, "[^0-9]+", ""));
        foreach (Operator op in list)
        {
            if (index == selectedIndex)
            {
                target = op;
                images[2].sprite = Imagepath2sprite.getSprite(target.imagePath);
                images[2].color = new Color(255f, 255f, 255f, 100f);

                // When no weapon is equipped the slot is cleared. Otherwise the stored JSON is
                // parsed as a Weapon to get its image path.
                images[4].sprite = target.equiptedWeapon == null ? null : Imagepath2sprite.getSprite(JsonMapper.ToObject<Weapon>(target.equiptedWeapon).imagePath);
                images[4].color = new Color(255f, 255f, 255f, 100f);

                GameObject.Find("Attribute").GetComponentInChildren<Text>().text = target.ToString();
            }
            index++;
        }
        // Reached when the number is beyond the table's row count.
        if (target == null)
        {
            throw new Exception("Error for button operator");
        }
    }


    //选择特定位置的装备的按钮sample
    public void selectPrefabBtnSameple()
    {
        int prefabIndex;
        //获得prefab 序号
        prefabIndex = int.Parse(gameObject.GetComponentInChildren<Text>().text);

        var images = GameObject.Find("PrefabSelect").GetComponentsInChildren<Image>();
        int i = 0;
        // Images from index 6 onward are reset to the empty cell, then prefab numbers 1 to 4 mark
        // images 6 to 9. Any other number leaves them all reset.
        foreach (var prefab in images)
        {
            if (i >= 6)
            {
                prefab.sprite = Imagepath2sprite.getSprite("Assets/Resources/Sprites/UI/Cell.png");
            }
            i++;
        }
        if (prefabIndex == 1)
        {
            images[6].sprite = Imagepath2sprite.getSprite("Assets/Resources/Temp_img/bomb.JPG");
        }
        else
        if (prefabIndex == 2)
        {
            images[7].sprite = Imagepath2sprite.getSprite("Assets/Resources/Temp_img/bomb.JPG");
        }
        else
        if (prefabIndex == 3)
        {
            images[8].sprite = Imagepath2sprite.getSprite("Assets/Resources/Temp_img/bomb.JPG");
        }
        else
        if (prefabIndex == 4)
        {
            images[9].sprite = Imagepath2sprite.getSprite("Assets/Resources/Temp_img/bomb.JPG");
        }
    }

    public void selectAccesoritBtnSample()
    {
        GameObject selectArea = GameObject.Find("Canvas").transform.Find("SelectArea").gameObject;
        Image[] images = selectArea.GetComponentsInChildren<Image>(true);
        Image targetImage = gameObject.GetComponent<Image>();
        int i = 0;
        foreach (Image img in images)
        {
            // Only images 1 to 3 in the select area, inactive ones included, get the accessory
            // picture.
            if (i == 1 || i == 2 || i == 3)
            {
                img.sprite = Imagepath2sprite.getSprite("Assets/Resources/Sprites/Accessoriy/R-C.jpg");
            }
            i++;
        }
        Button[] btnArray = selectArea.GetComponentsInChildren<Button>(true);
        for (int j = 0; j < btnArray.Length; j++)
        {
            Button btn = btnArray[j];
            // Clears listeners added on earlier openings, so each click runs only one callback for
            // the current target.
            btn.onClick.RemoveAllListeners();
            // btn is declared inside the loop, so each lambda captures its own button.
            btn.onClick.AddListener(() => { this.selectAccesoritOnclick(targetImage, selectArea, btn); });
        }
        selectArea.SetActive(true);
    }

    /// <summary>
    /// Copies the chosen button's sprite into the image that opened the picker, and both branches
    /// close the picker.
    /// </summary>
    public void selectAccesoritOnclick(Image targetImage, GameObject selectArea, Button thisBtn)
    {
        if (thisBtn.gameObject.GetComponent<Image>().sprite != null)
        {
            targetImage.sprite = thisBtn.gameObject.GetComponent<Image>().sprite;
            Debug.Log(targetImage.gameObject.name);
            selectArea.SetActive(false);
        }
        else
        {                //恢复为空白图片
            targetImage.sprite = null;
            selectArea.SetActive(false);
        }
    }
}
