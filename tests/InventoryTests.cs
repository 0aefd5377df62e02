/*
 * Checks the inventory screen that Play opens: cells Item0 to Item5 show the stored entries in
 * order, followed by the Cell image with empty text; category buttons filter the cells, hovering
 * logs a "[Box]" tooltip and clicking opens ItemDialog.
 */
using System.Linq;
using LitJson;
using UnityEngine;
using Xunit;

public class InventoryTests : GameTest
{
    public InventoryTests() => Host.Run("click Play");

    /// <summary>
    /// Stock keys are JSON of a property object, and this reads that object's imagePath.
    /// </summary>
    static string ImageOf(string item) => JsonMapper.ToObject<property>(item).imagePath;

    [Fact]
    public void ShowsEveryItemInStoredOrderThenEmptyCells()
    {
        var stock = Stock();
        // With the five stored entries, cells 0 to 4 show items, and Item5 must show the Cell
        // image with no count.
        for (int i = 0; i < 6; i++)
        {
            Assert.Equal(Width(i < stock.Count ? ImageOf(stock[i].Key) : Cell), SpriteOf("Item" + i).rect.width);
            Assert.Equal(i < stock.Count ? stock[i].Value.ToString() : "", TextOf("Item" + i + "/Text"));
        }
    }

    [Fact]
    public void CellsOutOfHierarchyOrderStillShowTheItemTheirNumberNames()
    {
        // Moving Item4 down to Item0 to the end of Canvas reverses their hierarchy order, so cell
        // i must still be filled by its name, not by its child position.
        foreach (var i in new[] { 4, 3, 2, 1, 0 })
            At("Item" + i).transform.SetParent(At("Canvas").transform);
        Host.Run("click propertyBtn");
        var stock = Stock();
        for (int i = 0; i < stock.Count; i++)
            Assert.Equal(Width(ImageOf(stock[i].Key)), SpriteOf("Item" + i).rect.width);
    }

    [Fact]
    public void ACategoryButtonShowsOnlyItsItems()
    {
        Host.Run("click GunBtn");
        var guns = Stock().Where(s => ImageOf(s.Key).Contains("Gun")).ToList();
        Assert.Equal(4, guns.Count);
        for (int i = 0; i < 4; i++)
            Assert.Equal(Width(ImageOf(guns[i].Key)), SpriteOf("Item" + i).rect.width);
        // After the four guns, the fifth cell must fall back to the empty Cell look.
        Assert.Equal(Width(Cell), SpriteOf("Item4").rect.width);
        Assert.Equal("", TextOf("Item4/Text"));
    }

    [Fact]
    public void TheTooltipDescribesTheItemUnderTheMouse()
    {
        Host.Run("click AccessoriyBtn");
        Host.Run("hover Item0");
        Assert.Contains("[Box] " + new property().ToString().Replace("\n", "; "), output.ToString());
        // Cleared so that the next check sees only the output from hovering propertyBtn.
        output.GetStringBuilder().Clear();
        Host.Run("hover propertyBtn");
        Assert.DoesNotContain("[Box]", output.ToString());
    }

    [Fact]
    public void AnEmptyCellHasNoTooltipAndOpensNoDialog()
    {
        Host.Run("click AccessoriyBtn");
        output.GetStringBuilder().Clear();
        Host.Run("hover Item1");
        Host.Run("click Item1");
        Assert.DoesNotContain("Exception", output.ToString());
        Assert.DoesNotContain("[Box]", output.ToString());
        Assert.False(At("Canvas/ItemDialog").activeSelf);
    }

    [Fact]
    public void ClickingAnItemOpensItsDetailDialog()
    {
        Host.Run("click GunBtn");
        Host.Run("click Item1");
        Assert.True(At("Canvas/ItemDialog").activeSelf);
        Assert.Equal(new property().ToString(), TextOf("Canvas/ItemDialog/Text"));
        // Same, not just equal: the dialog must reuse the cell's own Sprite object.
        Assert.Same(SpriteOf("Item1"), SpriteOf("Canvas/ItemDialog/ItemDetail"));
    }
}
