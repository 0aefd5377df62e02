/*
 * Checks the Menu scene: Start fills the Weapon, Operator and Inventory tables from the copied
 * sprite folders without duplicating rows on reload, and the menu buttons quit or switch scenes.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void StartBuildsTheTablesFromTheSpriteFolders()
    {
        var weapons = Data.GetTable<Weapon>().ToList();
        // Sorted because only the set of types is checked: two Pistol images with the .meta copy
        // skipped, and two Rifle images.
        Assert.Equal(new[] { "Pistol", "Pistol", "Rifle", "Rifle" }, weapons.Select(w => w.type).OrderBy(t => t));
        Assert.Contains(weapons, w => w.imagePath == Gun + "Pistol/deagle.png");
        var operators = Data.GetTable<Operator>().ToList();
        Assert.Equal(new[] { "f2000.png", "wincheste.png", "bull.png" }.Select(f => Gun + f),
            operators.Select(o => JsonMapper.ToObject<Weapon>(o.equiptedWeapon).imagePath));
        var stock = Stock();
        Assert.Equal(5, stock.Count);
        Assert.All(stock.Take(4), s => Assert.InRange(s.Value, 11, 43));
        Assert.Equal(12, stock.Single(s => s.Key.Contains("Accessoriy/R-C.jpg")).Value);

        // Loading scene 0 again reruns Start, and the counts show that it adds no rows.
        SceneManager.LoadScene(0);
        Assert.Equal(4, Data.GetTable<Weapon>().Count());
        Assert.Equal(3, Data.GetTable<Operator>().Count());
        Assert.Single(Data.GetTable<Inventory>());
    }

    [Fact]
    public void QuitEndsTheGameAndPlayOpensTheInventory()
    {
        var quit = false;
        Application.quitting += () => quit = true;
        Host.Run("click Quit");
        Assert.True(quit);
        Host.Run("click Play");
        // Play leads to build index 1.
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void AButtonSwitchesToItsScreen()
    {
        Host.Run("click Shop");
        // Shop is build index 3, and its scene holds a Goods0 object.
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
        Assert.NotNull(GameObject.Find("Goods0"));
    }
}
