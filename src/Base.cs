/*
 * A base model with occupancy, capacities and a hire cost derived from the hired capacity.
 */
using System.Collections.Generic;
using SQLite4Unity3d;
using UnityEngine;

[CreateAssetMenu(fileName = "NewBase", menuName = "SysManager/NewBase")]
public class Base : ScriptableObject
{
    [PrimaryKey, AutoIncrement] public int Id { get; set; }
    public string Name { get; set; }
    // 基地是否被占领
    public bool isOccupy { get; set; }
    public double free_capacity { get; set; } = 50;
    // 雇佣容量
    // 雇佣容量*2金钱+剩余容量
    public double hired_capacity { get; set; }

    // 用于计算雇佣费用
    public double getHiredCost()
    {
        // The cost is twice the hired capacity, so a hired capacity of 10 costs 20.
        return hired_capacity * 2;
    }

    public Dictionary<property, int> content;
}
