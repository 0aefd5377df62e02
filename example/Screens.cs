// Unity's part: makes each screen's objects as its scene would hold them, with the names,
// components and child order that the scripts in src/ look up. No scene files are written.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each method builds one screen and runs when Engine.Load loads its build index, after the
/// previous roots are cleared and before Awake and Start are sent.
/// </summary>
public static class Screens
{
    /// <summary>
    /// Folder prefix for the gun sprites that the Shop goods show, joined with a file name such as
    /// "p90.png".
    /// </summary>
    const string Gun = "Assets/Resources/Sprites/Weapon/Gun/";

    /// <summary>The build settings: Menu 0, Inventory 1, then the rest.</summary>
    public static readonly (string name, Action build)[] BuildSettings =
    {
        ("Menu", Menu), ("Inventory", Inventory), ("Operators", Operators), ("Shop", Shop),
        ("Messages", Messages), ("Bag", Bag), ("Mongo", Mongo),
    };

    /// <summary>
    /// A new GameObject starts as a scene root, and SetParent moves it under the parent by
    /// appending it, so children keep the order they are made in.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null)
    {
        var gameObject = new GameObject(name);
        if (parent != null) gameObject.transform.SetParent(parent.transform);
        return gameObject;
    }

    static Text Label(string name, GameObject parent, string text)
    {
        var label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// Every picture gets an Image. With no path, its sprite stays null, which the host's show
    /// command prints as "[no sprite]".
    /// </summary>
    static GameObject Picture(string name, GameObject parent, string imagePath = null)
    {
        var picture = Make(name, parent);
        picture.AddComponent<Image>().sprite = imagePath == null ? null : Imagepath2sprite.getSprite(imagePath);
        return picture;
    }

    // A button wired as a scene's On Click list would be.
    static void Button(GameObject gameObject, Action onClick) => gameObject.AddComponent<Button>().onClick.AddListener(onClick);

    static void Menu()
    {
        // Made before Menu, so it is the first root, and Engine sends it Awake and Start ahead of
        // the Menu's scripts.
        Make("InitialDB").AddComponent<InitialDB>();
        var menu = Make("Menu").AddComponent<UIController>();
        Button(Make("Play", menu.gameObject), menu.PlayGame);
        Button(Make("Quit", menu.gameObject), menu.QuitGame);
        // One button per scene after Menu, named after that scene and pointing at it by name; for
        // example, the "Shop" button gets toWhichScene "Shop".
        foreach (var (name, _) in BuildSettings.Skip(1))
        {
            var scene = Make(name, menu.gameObject).AddComponent<SceneController>();
            scene.toWhichScene = name;
            Button(scene.gameObject, scene.switchScene);
        }
    }

    static void Inventory()
    {
        var canvas = Make("Canvas");
        var thisCanvas = canvas.AddComponent<Canvas>();
        canvas.AddComponent<GraphicRaycaster>();
        // Only the canvas's InventoryManager is given the Canvas; each item and each kind button
        // gets an InventoryManager of its own.
        canvas.AddComponent<InventoryManager>().ThisCanvas = thisCanvas;
        // Six items tagged "Item", spaced 100 apart on x, from Item0 at (100, 100) to Item5 at
        // (600, 100); these are the positions that the host's hover puts into the mouse position.
        for (int i = 0; i < 6; i++)
        {
            var item = Picture("Item" + i, canvas);
            item.tag = "Item";
            item.transform.position = new Vector3(100 * (i + 1), 100, 0);
            Button(item, item.AddComponent<InventoryManager>().showItemDetail);
            Label("Text", item, "");
        }
        var dialog = Picture("ItemDialog", canvas);
        Label("Text", dialog, "");
        Picture("ItemDetail", dialog);
        // The dialog and its Text and ItemDetail children start inactive, so GameObject.Find
        // misses them until the dialog is shown, while Transform.Find still reaches them.
        dialog.SetActive(false);
        foreach (var kind in new[] { "property", "Gun", "Accessoriy" })
        {
            var button = Make(kind + "Btn", canvas);
            Button(button, button.AddComponent<InventoryManager>().kindsSelectBtn);
        }
    }

    static void Operators()
    {
        var canvas = Make("Canvas");
        canvas.AddComponent<Canvas>();
        canvas.AddComponent<OperatorController>();
        var operatorSelect = Picture("OperatorSelect", canvas);
        // Viewport is made first, so OperatorSelect's children are Viewport, then Operator0 to
        // Operator4.
        Picture("Viewport", operatorSelect);
        for (int i = 0; i < 5; i++)
        {
            var operatorButton = Picture("Operator" + i, operatorSelect);
            Button(operatorButton, operatorButton.AddComponent<OperatorController>().operatorOnclick);
        }
        var detail = Picture("SelectedOperatorDetail", canvas);
        foreach (var name in new[] { "Frame", "Portrait", "WeaponFrame", "Weapon" })
            Picture(name, detail);
        for (int i = 1; i <= 3; i++)
        {
            var accessory = Picture("Accessory" + i, detail);
            Button(accessory, accessory.AddComponent<OperatorController>().selectAccesoritBtnSample);
        }
        Label("Text", Make("Attribute", canvas), "");
        var prefabSelect = Picture("PrefabSelect", canvas);
        // PrefabSelect's children are Prefab1 to Prefab4, labelled "1" to "4", followed by Slots
        // and Slot1 to Slot4.
        for (int i = 1; i <= 4; i++)
        {
            var prefab = Picture("Prefab" + i, prefabSelect);
            Button(prefab, prefab.AddComponent<OperatorController>().selectPrefabBtnSameple);
            Label("Text", prefab, i.ToString());
        }
        foreach (var name in new[] { "Slots", "Slot1", "Slot2", "Slot3", "Slot4" })
            Picture(name, prefabSelect);
        var selectArea = Picture("SelectArea", canvas);
        foreach (var name in new[] { "Option1", "Option2", "Option3", "None" })
            Picture(name, selectArea).AddComponent<Button>();
        selectArea.SetActive(false);
    }

    static void Shop()
    {
        var canvas = Make("Canvas");
        // Goods3 has no picture, so its Image has no sprite. Prices are 100 × (index + 1), from
        // 100 for Goods0 to 400 for Goods3, and Goods1's count is 0.
        string[] pictures = { Gun + "f2000.png", Gun + "p90.png", Gun + "sv98.png", null };
        string[] counts = { "10", "0", "5", "1" };
        for (int i = 0; i < 4; i++)
        {
            var goods = Picture("Goods" + i, canvas, pictures[i]);
            Button(goods, goods.AddComponent<TradeManager>().showTrade);
            Label("Count", goods, counts[i]);
            Label("Price", goods, (100 * (i + 1)).ToString());
        }
        var dialog = Picture("DefaultDialog", canvas);
        Picture("Picture", dialog);
        Label("Text", dialog, "");
        // The slider carries both Slider and SliderRefaresh plus a Text child; Confirm gets a
        // Button with no listener here.
        var slider = Make("Slider", dialog);
        slider.AddComponent<Slider>();
        slider.AddComponent<SliderRefaresh>();
        Label("Text", slider, "");
        Make("Confirm", dialog).AddComponent<Button>();
        dialog.SetActive(false);
        Label("Money", canvas, "1000");
        var offer = Make("Offer0", canvas);
        Label("Text", offer, "2000");
        // Hire's UIController is handed the Offer0 object and the Dollar label, and its button
        // calls purchase.
        var hire = Make("Hire", canvas).AddComponent<UIController>();
        hire.operatorTrade = offer;
        hire.dollarText = Label("Dollar", canvas, "Dollar:5000");
        Button(hire.gameObject, hire.purchase);
        MessageBox(canvas);
    }

    static void MessageBox(GameObject parent)
    {
        var messageBox = Make("MessageBox", parent);
        messageBox.transform.position = new Vector3(400, 500, 0);
        var messages = messageBox.AddComponent<MessageBoxV2>();
        // The Message prefab is taken out of the scene, so it gets no Awake, Start or Update. Each
        // message is a copy of it put under the container, which sits on MessageBox itself, so
        // messages become MessageBox's children.
        messages.messagePrefab = Engine.Prefab(new GameObject("Message")).AddComponent<Text>();
        messages.messageContainer = messageBox.AddComponent<MessageTextContainer>();
    }

    static void Messages()
    {
        MessageBox(null);
        Make("MessageBoxV2Test").AddComponent<MessageBoxV2Test>();
    }

    static void Bag()
    {
        var bag = Make("BagManager").AddComponent<RepositoryManager>();
        bag.myBag = new Repository();
        bag.grid = Make("Grid");
        // The slot prefab is kept out of the scene. Its slotImage and slotNum point at its own
        // Image and Text child, and Instantiate repoints such fields at the matching parts of each
        // copy.
        bag.slotPrefab = Engine.Prefab(new GameObject("Slot")).AddComponent<Slot>();
        bag.slotPrefab.slotImage = bag.slotPrefab.gameObject.AddComponent<Image>();
        bag.slotPrefab.slotNum = Label("Text", bag.slotPrefab.gameObject, "");
    }

    static void Mongo()
    {
        Make("MongodbService").AddComponent<MongodbService>();
    }
}
