using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test runs in a temporary folder holding the game's assets, with two weapon types of two
/// images each (and a .meta file to skip) and three operators, and starts the example at Menu.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected const string Sprites = "Assets/Resources/Sprites/", Gun = Sprites + "Weapon/Gun/", Cell = Sprites + "UI/Cell.png";
    readonly string folder = Directory.GetCurrentDirectory();
    readonly TextWriter console = Console.Out;
    protected readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        var repository = AppContext.BaseDirectory;
        while (!Directory.Exists(Path.Combine(repository, "Assets"))) repository = Path.GetDirectoryName(repository);
        var temporary = Directory.CreateTempSubdirectory().FullName;
        foreach (var file in Directory.GetFiles(Path.Combine(repository, "Assets"), "*", SearchOption.AllDirectories))
        {
            var copy = Path.Combine(temporary, Path.GetRelativePath(repository, file));
            Directory.CreateDirectory(Path.GetDirectoryName(copy));
            File.Copy(file, copy);
        }
        Directory.SetCurrentDirectory(temporary);
        File.Copy(Gun + "bull.png", Gun + "Pistol/deagle.png");
        File.Copy(Gun + "bull.png", Gun + "Pistol/deagle.png.meta");
        Console.SetOut(output);
        Host.Start();
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Directory.SetCurrentDirectory(folder);
    }

    protected static DataService Data => new DataService("tempDatabase.db");

    protected static List<KeyValuePair<string, int>> Stock() =>
        JsonMapper.ToObject<Dictionary<string, int>>(Data.GetTable<Inventory>().Single().content).ToList();

    /// <summary>An object by its path, such as "Canvas/ItemDialog/Text", inactive ones too below the first.</summary>
    protected static GameObject At(string path)
    {
        var names = path.Split('/', 2);
        var gameObject = GameObject.Find(names[0]);
        return names.Length == 1 ? gameObject : gameObject.transform.Find(names[1]).gameObject;
    }

    protected static string TextOf(string path) => At(path).GetComponent<Text>().text;

    protected static Sprite SpriteOf(string path) => At(path).GetComponent<Image>().sprite;

    /// <summary>The width of the image file, which tells the placeholder images apart.</summary>
    protected static float Width(string imagePath) => Imagepath2sprite.getSprite(imagePath).rect.width;

    protected static string[] Messages() =>
        GameObject.Find("MessageBox").GetComponentsInChildren<Text>().Select(t => t.text).ToArray();
}
