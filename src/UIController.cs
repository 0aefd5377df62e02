/*
 * Menu and purchase buttons. purchase pays for an operator offer from the dollar text and removes
 * the offer, and the scene buttons either load the next scene or quit.
 */
using UnityEngine.UI;
using UnityEngine;
using MongoDB.Driver;
using MongoDB.Bson;
using UnityEngine.SceneManagement;

public class UIController : MonoBehaviour
{
    DataService ds;
    public GameObject operatorTrade;
    public Text dollarText;
    void Start()
    {
        ds = new DataService("tempDatabase.db");
    }
    public void purchase()
    {
        double money_required = double.Parse(operatorTrade.GetComponentInChildren<Text>().text);
        // "Dollar:120", for example, gives 120.
        double money_own = double.Parse(dollarText.text.Replace("Dollar:", ""));
        Debug.Log(money_own);
        if (money_own < money_required)
        {
            MessageBoxV2.AddMessage("钱不够", 3f);
        }
        else
        {
            money_own = money_own - money_required;
            Destroy(operatorTrade);
        }
        // Runs in both branches, so a refused purchase rewrites the same amount.
        dollarText.text = "Dollar:" + money_own;
    }
    public void loadBag()
    {
    }
    public void txtDescription()
    {
        Weapon weapon = new Weapon();
    }

    #region button event
    public void PlayGame()
    {
        // Loads the scene that follows the active one in build order.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);

        //注意：记得在build setting里设置场景//
    }
    public void QuitGame()
    {
        Application.Quit();
    }


    #endregion
}
