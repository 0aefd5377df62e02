/*
 * Editor-creatable asset describing an item's name, image, held count and info text.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "NewItem", menuName = "BagManager/NewItem")]
public class Item : ScriptableObject
{
    public string itemName;
    public Sprite itemImage;
    public int itemHeld;
    [TextArea]
    public string itemInfo;
}
