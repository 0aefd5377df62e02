/*
 * A pack model with a two-element capacity array that starts at 0 of 20, an owner string, and a
 * map from property items to counts.
 */
using System.Collections.Generic;
using LitJson;
using SQLite4Unity3d;
using UnityEngine;

[CreateAssetMenu(fileName = "newTacticalPackage", menuName = "InventoryManager/newTacticalPackage")]
public class TacticalPackage : ScriptableObject
{
    [PrimaryKey, AutoIncrement] public int Id { get; set; }
    public double[] capacity { get;set; } = new double[] {0, 20};//当前容量，总容量
    public string belongTo { get; set; }
    public Dictionary<property, int> content { get; set; }

}
