/*
 * Wraps one SQLite connection to a database file in Unity's persistent data folder, copying the
 * file from StreamingAssets on first run. Tables are filled from sprite folders by reflection:
 * each image file becomes an entity whose imagePath is set, and weapons also get a type. Every
 * table build drops and recreates the table, so each run replaces earlier rows. Operators and the
 * inventory store nested objects as LitJson strings instead of related tables.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using LitJson;
using SQLite4Unity3d;
using UnityEngine;
using Random = System.Random;

public class DataService
{
    /// <summary>
    /// Opened once in the constructor and shared by every table method.
    /// </summary>
    private SQLiteConnection _connection { get; }
    private Random random = new Random();

    public DataService(string DatabaseName)
    {
        //如果本地持久化目录下无该数据库文件，则将该文件复制到本地持久化目录
        //point1：Application.persistentDataPath Unity的持久化目录，目录下的文件不会因为从新发布assetbundle或者更新程序而被删除。也是一个可读可写目录，存放只是中间数据。
        var dbPath = string.Format("{0}/{1}", Application.persistentDataPath, DatabaseName);
        // The copy happens only when the file is missing, so a database changed at runtime is kept
        // across launches. File.Copy throws if the StreamingAssets source is absent.
        if (!File.Exists(dbPath))
        {
            Debug.Log("Database not in Persistent path");
            File.Copy(Application.dataPath + "/StreamingAssets/" + DatabaseName, dbPath);
            Debug.Log("Database written");
        }

        _connection = new SQLiteConnection(dbPath,
            SQLiteOpenFlags.ReadWrite |
            SQLiteOpenFlags.Create);
        Debug.Log("Final PATH: " + dbPath);
    }

    public void CreateDB<T>(List<T> items)
    {
        // Dropping the table first discards earlier rows, so after two calls only the second list
        // remains.
        _connection.DropTable<T>();
        _connection.CreateTable<T>();
        _connection.InsertAll(items);
    }

    public void Close()
    {
        _connection.Close();
    }

    // 返回对象内容
    public IEnumerable<T> GetTable<T>() where T : new()
    {
        // Returns a deferred table query, so rows are read only when it is enumerated.
        return _connection.Table<T>();
    }

    public void CreateWeaponDB()
    {
        // Gives one Weapon per image file in each subfolder of Gun, with the subfolder name as its
        // type.
        var propertyList = listFolderToEntity<Weapon>("Assets/Resources/Sprites/Weapon/Gun/");
        CreateDB<Weapon>(propertyList);
    }

    public void CreateOperatorDB()
    {
        var operatorList = listFolderToEntity<Operator>("Assets/Resources/Sprites/Operator/");
        Weapon weapon1 = new Weapon();
        Weapon weapon2 = new Weapon();
        Weapon weapon3 = new Weapon();
        Weapon weapon4 = new Weapon();
        Weapon weapon5 = new Weapon();
        weapon1.imagePath = "Assets/Resources/Sprites/Weapon/Gun/f2000.png";
        weapon2.imagePath = "Assets/Resources/Sprites/Weapon/Gun/wincheste.png";
        weapon3.imagePath = "Assets/Resources/Sprites/Weapon/Gun/bull.png";
        weapon4.imagePath = "Assets/Resources/Sprites/Weapon/Gun/p90.png";
        weapon5.imagePath = "Assets/Resources/Sprites/Weapon/Gun/sv98.png";
        var weaponList = new List<Weapon>();
        weaponList.Add(weapon1);
        weaponList.Add(weapon2);
        weaponList.Add(weapon3);
        weaponList.Add(weapon4);
        weaponList.Add(weapon5);
        // The first five operators get the five fixed weapons in order, as JSON. The break at 5
        // keeps the index inside the list. With seven operators, the last two keep no weapon.
        var index = 0;
        foreach (var o in operatorList)
        {
            o.equiptedWeapon = JsonMapper.ToJson(weaponList[index++]);
            if (index == 5)
            {
                break;
            }
        }

        Debug.Log(operatorList);
        CreateDB<Operator>(operatorList);
    }

    public void InitializeBag()
    {
        //初始化库存，1.填入所有武器和配件,武器根据wearpo文件夹确定。
        Inventory inventory = new Inventory();
        var weaponList = listFolderToEntity<Weapon>("Assets/Resources/Sprites/Weapon/Gun/");
        Accessoriy accessoriy = new Accessoriy();
        accessoriy.imagePath = "Assets/Resources/Sprites/Accessoriy/R-C.jpg";
        // Keys are each item's JSON, which differ because every file has its own imagePath. Values
        // are stock counts.
        Dictionary<string, int> stock = new Dictionary<string, int>();
        foreach (var o in weaponList)
        {
            // The upper bound is exclusive, so each stock count falls between 11 and 43.
            stock.Add(JsonMapper.ToJson(o), random.Next(11, 44));
        }

        stock.Add(JsonMapper.ToJson(accessoriy), 12);
        // The whole dictionary is stored as one JSON string in a single row.
        inventory.content = JsonMapper.ToJson(stock);
        Debug.Log(inventory.content);
        _connection.DropTable<Inventory>();
        _connection.CreateTable<Inventory>();
        _connection.Insert(inventory);
    }

    /// <summary>
    /// Requires a parameterless constructor and a settable imagePath property, plus a type property
    /// for Weapon. If either property is missing, GetProperty returns null and the SetValue call
    /// throws.
    /// </summary>
    private static List<T> listFolderToEntity<T>(string path)
    {
        var EntityType = typeof(T);
        var propertyList = new List<T>();
        DirectoryInfo folder = new DirectoryInfo(path);
        if (typeof(T) == typeof(Weapon))
        {
            DirectoryInfo[] subfolders = folder.GetDirectories();
            foreach (var subfolder in subfolders)
            {
                var type = subfolder.Name;
                foreach (FileInfo file in subfolder.GetFiles())
                {
                    // Any file whose name contains "meta" anywhere is skipped, not only Unity's
                    // .meta files.
                    if (!file.Name.Contains("meta"))
                    {
                        // For example, a file a.png in subfolder rifle gives path + "rifle/a.png"
                        // with type "rifle".
                        var imagePath = path + type + "/" + file.Name;
                        var folderEntity = Activator.CreateInstance(EntityType);
                        // 获取相应属性并赋值
                        EntityType.GetProperty("imagePath").SetValue(folderEntity, imagePath);
                        EntityType.GetProperty("type").SetValue(folderEntity, type);
                        propertyList.Add((T)folderEntity);
                    }
                }
            }
        }
        else
        {
            // Non-weapon types read only the folder's top-level files and ignore subfolders.
            foreach (FileInfo file in folder.GetFiles())
            {
                if (!file.Name.Contains("meta"))
                {
                    var imagePath = path + file.Name;
                    var folderEntity = Activator.CreateInstance(EntityType);
                    EntityType.GetProperty("imagePath").SetValue(folderEntity, imagePath);
                    propertyList.Add((T)folderEntity);
                }
            }
        }

        return propertyList;
    }
}
