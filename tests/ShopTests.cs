/*
 * Checks the Shop screen: picking goods validates them before opening DefaultDialog, confirming
 * pays for the slider's count, Hire spends the parsed dollars, and MessageBoxV2 eases messages
 * into place and drops them when their seconds run out.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : GameTest
{
    public ShopTests() => Host.Run("click Shop");

    static Slider Slider => At("Canvas/DefaultDialog/Slider").GetComponent<Slider>();

    [Fact]
    public void OpeningATradeChecksTheGoodsThenOpensTheDialog()
    {
        Host.Run("click Goods3");
        Host.Run("click Goods1");
        // Goods3 and Goods1 each add one message, in click order, and neither opens the dialog.
        Assert.Equal(new[] { "选择对象不正确", "商品已经售空" }, Messages());
        Assert.False(At("Canvas/DefaultDialog").activeSelf);

        Host.Run("click Goods0");
        Assert.True(At("Canvas/DefaultDialog").activeSelf);
        Assert.Equal("item detail", TextOf("Canvas/DefaultDialog/Text"));
        Assert.Equal(10, Slider.maxValue);
        Assert.Same(SpriteOf("Goods0"), SpriteOf("Canvas/DefaultDialog/Picture"));
    }

    [Fact]
    public void ConfirmingATradePaysForTheChosenCountWhenTheMoneyIsEnough()
    {
        Host.Run("click Goods2");
        Host.Run("slide Slider 4");
        Host.Run("click Confirm");
        // Four of Goods2 are refused with 1000 on hand, so the money and the count of 5 stay
        // unchanged.
        Assert.Equal(new[] { "钱不够" }, Messages());
        Assert.Equal("1000", TextOf("Money"));
        Assert.Equal("5", TextOf("Goods2/Count"));

        Host.Run("click Goods0");
        Host.Run("slide Slider 2");
        Host.Run("click Confirm");
        // Two of Goods0 cost 200, so money drops from 1000 to 800; the dialog closes and the
        // slider resets to 0.
        Assert.Equal("800", TextOf("Money"));
        Assert.Equal("8", TextOf("Goods0/Count"));
        Assert.False(At("Canvas/DefaultDialog").activeSelf);
        Assert.Equal("已购买，共消费:200", Messages().Last());
        Assert.Equal(0, Slider.value);
    }

    [Fact]
    public void TheSliderShowsItsValue()
    {
        Host.Run("click Goods0");
        Host.Run("slide Slider 3");
        Assert.Equal("3", TextOf("Slider/Text"));
    }

    [Fact]
    public void HiringPaysTheOfferWhenTheDollarsAreEnough()
    {
        var dollar = GameObject.Find("Dollar").GetComponent<Text>();
        dollar.text = "Dollar:1500";
        Host.Run("click Hire");
        Assert.Equal(new[] { "钱不够" }, Messages());
        Assert.Equal("Dollar:1500", dollar.text);
        Assert.NotNull(GameObject.Find("Offer0"));

        dollar.text = "Dollar:5000";
        Host.Run("click Hire");
        // 1500 is refused and 5000 is enough; the offer costs 2000, which leaves 3000, and Offer0
        // is removed.
        Assert.Equal("Dollar:3000", dollar.text);
        Assert.Null(GameObject.Find("Offer0"));
    }

    [Fact]
    public void AMessageEasesIntoItsPlaceAndGoesAfterItsSeconds()
    {
        MessageBoxV2.AddMessage("first", 1);
        MessageBoxV2.AddMessage("second", 2);
        Engine.Frame(0.1f);
        var positions = GameObject.Find("MessageBox").GetComponentsInChildren<Text>().Select(t => t.transform.position).ToArray();
        // After one 0.1-second frame, the first message sits at (40, 50) and the second sits 5
        // units lower.
        Assert.Equal((40f, 50f), (positions[0].x, positions[0].y));
        Assert.Equal((40f, 45f), (positions[1].x, positions[1].y));
        Host.Run("wait 1");
        // Lifetimes of 1 and 2 seconds drop the two messages one wait apart.
        Assert.Equal(new[] { "second" }, Messages());
        Host.Run("wait 1");
        Assert.Empty(Messages());
    }
}

public class MessagesTests : GameTest
{
    [Fact]
    public void TheTestComponentAddsAMessageAtStartThenEveryTwoSecondsAfterFour()
    {
        Host.Run("click Messages");
        Assert.Equal(new[] { "aaaa" }, Messages());
        Host.Run("wait 4.5");
        // By 4.5 seconds the start message has gone and one repeat shows, and each further two
        // seconds adds another.
        Assert.Equal(new[] { "你好啊" }, Messages());
        Host.Run("wait 2");
        Assert.Equal(new[] { "你好啊", "你好啊" }, Messages());
    }
}
