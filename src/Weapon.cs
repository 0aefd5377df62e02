/*
 * A weapon item model deriving from property, with an auto-increment key, a type taken from the
 * folder, and JSON accessory flags.
 */
using LitJson;
using SQLite4Unity3d;
using UnityEngine;

[CreateAssetMenu(fileName = "NewWeapon", menuName = "InventoryManager/Weapon")]
public class Weapon : property
{
    [PrimaryKey, AutoIncrement] public int Id { get; set; }
    public string type { get;set; }
    public string accessories
    {
        get;set; 
    } = JsonMapper.ToJson(new bool[4]);
    public double attackSpeed { get; set; }

    public Weapon()
    {
        // DataService overwrites this default image path for folder-built weapons and the fixed
        // operator weapons.
        imagePath = "Assets/Resources/Sprites/Weapon/Gun/AWM.png";
    }
    

    public override string ToString()
    {
        return $"Name={Name}\ntype={type}\nimagePath={imagePath}\naccessories={accessories}\n";
    }
}
