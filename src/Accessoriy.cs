/*
 * An item model deriving from property that adds an auto-increment SQLite key and a type string.
 */
using SQLite4Unity3d;
using UnityEngine;

[CreateAssetMenu(fileName = "NewAccessoriy", menuName = "InventoryManager/Accessoriy")]
public class Accessoriy : property
{
    [PrimaryKey, AutoIncrement] public int Id { get; set; }

    public string type { get; set; }
}
