/*
 * Handles buying from a shop cell. showTrade reads the cell's quantity and price, prepares the
 * shared dialog and binds its button to tradeVerify. tradeVerify charges the money text for the
 * slider amount and lowers the cell's stock. Messages report wrong selections, sold-out items and
 * shortfalls.
 */
using UnityEngine;
using UnityEngine.UI;

public class TradeManager : MonoBehaviour
{
    public void showTrade()
    {
        Sprite tmpSprite = gameObject.GetComponent<Image>().sprite;
        if (tmpSprite == null)
        {
            MessageBoxV2.AddMessage("选择对象不正确", 3f);
            return;
        }
        Text tmpText;
        int target_num = 0, target_price = 0;
        //获得商品数量
        tmpText = gameObject.GetComponentsInChildren<Text>()[0];
        target_num = int.Parse(tmpText.text);
        //获得价格
        tmpText = gameObject.GetComponentsInChildren<Text>()[1];
        target_price = int.Parse(tmpText.text);
        if (target_num == 0)
        {
            MessageBoxV2.AddMessage("商品已经售空", 3f);
            return;
        }
        var panel = GameObject.Find("Canvas").transform.Find("DefaultDialog").gameObject;
        //初始化界面
        panel.GetComponentInChildren<Text>(true).text = "item detail";

        panel.GetComponentInChildren<Slider>(true).maxValue = target_num;
        panel.GetComponentsInChildren<Image>(true)[1].sprite = tmpSprite;


        // Removing earlier listeners keeps one purchase per click when the dialog is reused for
        // another cell.
        panel.GetComponentInChildren<Button>(true).onClick.RemoveAllListeners();
        panel.GetComponentInChildren<Button>(true).onClick.AddListener(() =>
        {
            this.tradeVerify(gameObject, GameObject.Find("Money").GetComponent<Text>());
        });

        panel.SetActive(true);
    }
    /// <summary>
    /// 响应客户端的操作：检查物品数量足够之后，用持有的钱去转换物品
    /// </summary>
    public void tradeVerify(GameObject item, Text moneytxt)
    {
        Debug.Log(gameObject);
        Text num = gameObject.GetComponentsInChildren<Text>()[0];
        int num_curr = int.Parse(num.text);
        float target_price = int.Parse(gameObject.GetComponentsInChildren<Text>()[1].text);

        float money_curr = float.Parse(moneytxt.text);

        var userPut = GameObject.Find("Canvas").transform.Find("DefaultDialog/Slider").gameObject.GetComponent<Slider>();

        // For example, price 5, slider 3 and money 20 cost 15, leaving 5 money and stock lowered
        // by 3.
        if (target_price * userPut.value > money_curr)
        {
            MessageBoxV2.AddMessage("钱不够", 3f);
            return;
        }
        moneytxt.text = (money_curr - target_price * userPut.value).ToString();
        num.text = (num_curr - userPut.value).ToString();
        GameObject.Find("Canvas").transform.Find("DefaultDialog").gameObject.SetActive(false);

        MessageBoxV2.AddMessage("已购买，共消费:" + (target_price * userPut.value), 3f);
        // Resets the slider so the next opening starts at zero.
        userPut.value = 0;
    }
}
