/*
 * Checks the Operators screen: portraits come from the Operator table, clicking an operator fills
 * Portrait, Weapon and Attribute, prefab buttons mark slots, and the select area sets or clears an
 * accessory image.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OperatorsTests : GameTest
{
    public OperatorsTests() => Host.Run("click Operators");

    /// <summary>
    /// Inactive images are included, so the indexes below count hidden images too.
    /// </summary>
    static Image[] Images(string name) => GameObject.Find(name).GetComponentsInChildren<Image>(true);

    [Fact]
    public void ListsEachStoredOperatorsPortrait()
    {
        var operators = Data.GetTable<Operator>().ToList();
        var images = Images("OperatorSelect");
        for (int i = 0; i < 3; i++)
            Assert.Equal(Width(operators[i].imagePath), images[i + 2].sprite.rect.width);
        Assert.Null(images[5].sprite);
    }

    [Fact]
    public void AnOperatorShowsItsDetailAndAMissingOneThrows()
    {
        Host.Run("click Operator1");
        var chosen = Data.GetTable<Operator>().ToList()[1];
        Assert.Equal(Width(chosen.imagePath), SpriteOf("Portrait").rect.width);
        Assert.Equal(Width(Gun + "wincheste.png"), SpriteOf("Weapon").rect.width);
        Assert.Equal(chosen.ToString(), TextOf("Attribute/Text"));

        Host.Run("click Operator3");
        // Operator3 has no stored row, and the error is expected in the logged output rather than
        // thrown out of Run.
        Assert.Contains("Exception: Error for button operator", output.ToString());
    }

    [Fact]
    public void AnOperatorPastTheFifthShowsNoWeapon()
    {
        Host.Run("click Operator1");
        foreach (var name in new[] { "delta", "echo", "foxtrot" })
            File.Copy(Sprites + "Operator/alpha.png", Sprites + "Operator/" + name + ".png");
        // The three copied images make six operator files, and rebuilding the table gives the row
        // at index 5 that the clone below reads.
        Data.CreateOperatorDB();
        // A copy of Operator4 renamed Operator5 acts as a sixth button, and its handler is called
        // directly.
        var sixth = UnityEngine.Object.Instantiate(At("Operator4"), At("OperatorSelect").transform);
        sixth.name = "Operator5";
        sixth.GetComponent<OperatorController>().operatorOnclick();
        Assert.Equal(Data.GetTable<Operator>().ToList()[5].ToString(), TextOf("Attribute/Text"));
        Assert.Null(SpriteOf("Weapon"));
    }

    [Fact]
    public void APrefabButtonMarksItsSlot()
    {
        Host.Run("click Prefab1");
        Host.Run("click Prefab3");
        var slots = Images("PrefabSelect").Skip(6).Select(i => i.sprite.rect.width);
        // The four images after the first six are slots, and after the two clicks only the third
        // slot shows bomb.JPG.
        Assert.Equal(new[] { Cell, Cell, "Assets/Resources/Temp_img/bomb.JPG", Cell }.Select(Width), slots);
    }

    [Fact]
    public void TheSelectAreaPutsOrClearsAnAccessory()
    {
        Host.Run("click Accessory2");
        Assert.True(At("Canvas/SelectArea").activeSelf);
        Assert.All(Images("Canvas").Where(i => i.gameObject.name.StartsWith("Option")), i => Assert.Equal(Width(Sprites + "Accessoriy/R-C.jpg"), i.sprite.rect.width));
        Host.Run("click Option2");
        Assert.Same(SpriteOf("Canvas/SelectArea/Option2"), SpriteOf("Accessory2"));
        Assert.False(At("Canvas/SelectArea").activeSelf);

        Host.Run("click Accessory2");
        Host.Run("click None");
        Assert.Null(SpriteOf("Accessory2"));
        Assert.False(At("Canvas/SelectArea").activeSelf);
    }
}
