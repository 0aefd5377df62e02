/*
 * Keeps a single scene-wide instance and uses it to add slot objects under the grid, each showing
 * an item's image and held count.
 */
using UnityEngine;

public class RepositoryManager : MonoBehaviour
{
    private static RepositoryManager instance;
    public Repository myBag;
    public GameObject grid;
    public Slot slotPrefab;
    void Awake()
    {
        if (instance != null)
        {
            // Destroy(this) removes only this duplicate component and leaves its GameObject.
            Destroy(this);
            return;
        }
        instance = this;
    }

    public static void CreateNewItem(Item item)
    {
        Slot newItem = Instantiate(instance.slotPrefab, instance.grid.transform.position, Quaternion.identity);
        newItem.gameObject.transform.SetParent(instance.grid.transform);
        newItem.slotitem = item;
        newItem.slotImage.sprite = item.itemImage;
        newItem.slotNum.text = item.itemHeld.ToString();
    }
}
