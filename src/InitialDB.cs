/*
 * On start, opens or copies tempDatabase.db and rebuilds the weapon, operator and inventory tables
 * in that order. It then reads back the first inventory row and closes its connection.
 */
using System.Collections.Generic;
using LitJson;
using SQLite4Unity3d;
using UnityEngine;

public class InitialDB : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        StartSync();
    }

    // 异步或者同步不影响，因为app缺少了数据库就动不了。
    void StartSync()
    {
        var databaseName = "tempDatabase.db";
        var dataService = new DataService(databaseName);
        dataService.CreateWeaponDB();
        dataService.CreateOperatorDB();
        dataService.InitializeBag();
        foreach (var row in dataService.GetTable<Inventory>())
        {
            // Parses the stored JSON back into key–count pairs, then parses each key as a property
            // and discards the result.
            var json = JsonMapper.ToObject<Dictionary<string, int>>(row.content);
            foreach (var kvp in json)
            {
                JsonMapper.ToObject<property>(kvp.Key);
            }
            break;
        }
        dataService.Close();
    }
}
