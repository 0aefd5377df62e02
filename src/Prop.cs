/*
 * An item model deriving from property that adds only an auto-increment SQLite key.
 */
using SQLite4Unity3d;
using UnityEngine;

[CreateAssetMenu(fileName = "NewProp", menuName = "InventoryManager/Prop")]
public class Prop : property
{
    [PrimaryKey, AutoIncrement] public int Id { get; set; }
}
