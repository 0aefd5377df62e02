/*
 * A SQLite model whose content holds the whole stock as one JSON string mapping item JSON to
 * counts.
 */
using LitJson;
using SQLite4Unity3d;
using UnityEngine;

[CreateAssetMenu(fileName = "NewInventory", menuName = "InventoryManager/Inventory")]
public class Inventory : ScriptableObject
{
    [PrimaryKey, AutoIncrement] public int Id { get; set; }
    public string content
    {
        get;set;
    }
}
