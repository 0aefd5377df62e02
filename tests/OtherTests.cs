/*
 * Covers three screens outside the main flow: Bag builds item slots under Grid, Mongo inserts one
 * document into the in-process server store, and FileRead lists a folder typed on standard input.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BagTests : GameTest
{
    [Fact]
    public void CreateNewItemPutsASlotForTheItemUnderTheGrid()
    {
        Host.Run("click Bag");
        var items = new[] { new Item { itemImage = Imagepath2sprite.getSprite(Cell), itemHeld = 3 }, new Item { itemImage = Imagepath2sprite.getSprite(Gun + "p90.png"), itemHeld = 7 } };
        foreach (var item in items) RepositoryManager.CreateNewItem(item);
        var slots = GameObject.Find("Grid").GetComponentsInChildren<Slot>();
        // Slots appear in creation order, each holding the very same Item, its sprite and its
        // count as text.
        Assert.Equal(items, slots.Select(s => s.slotitem));
        Assert.Equal(items.Select(i => i.itemImage), slots.Select(s => s.GetComponent<Image>().sprite));
        Assert.Equal(new[] { "3", "7" }, slots.Select(s => s.GetComponentInChildren<Text>().text));
    }
}

public class MongoTests : GameTest
{
    [Fact]
    public void TheMongoScreenInsertsItsDocument()
    {
        // The server is started first so that the screen's insert reaches Store.
        MongoServer.Start();
        Host.Run("click Mongo");
        var document = Assert.Single(MongoServer.Store["ArmsDealerStimulator.WAWA"]);
        Assert.Equal((11, 22, 33, 44), (document["aa"].AsInt32, document["bb"].AsInt32, document["cc"]["x"].AsInt32, document["cc"]["y"].AsInt32));
    }
}

/// <summary>
/// This class is not a GameTest: no assets are copied and no host starts, so the test swaps and
/// restores the console itself.
/// </summary>
public class FileReadTests
{
    [Fact]
    public void ListsTheFilesThenTheFoldersOfAPathTypedWithBackslashes()
    {
        var folder = Directory.CreateTempSubdirectory().FullName;
        File.WriteAllText(Path.Combine(folder, "a.txt"), "");
        File.WriteAllText(Path.Combine(folder, "b.txt"), "");
        Directory.CreateDirectory(Path.Combine(folder, "sub"));
        var output = new StringWriter();
        var console = (Console.In, Console.Out);
        // Slashes become backslashes, so the program must accept a Windows-style path.
        Console.SetIn(new StringReader(folder.Replace('/', '\\')));
        Console.SetOut(output);
        try
        {
            Assembly.Load("FileRead").EntryPoint.Invoke(null, new object[] { new string[0] });
        }
        finally
        {
            Console.SetIn(console.In);
            Console.SetOut(console.Out);
        }
        var names = output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
        // The two files come first in any order, followed by the one folder.
        Assert.Equal(new[] { "a.txt", "b.txt" }, names.Take(2).OrderBy(n => n));
        Assert.Equal(new[] { "sub" }, names.Skip(2));
    }
}
