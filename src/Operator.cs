/*
 * An operator model stored in SQLite, with default stats and values derived from strength and
 * precision.
 */
using SQLite4Unity3d;
using UnityEngine;

public class Operator
{
    [PrimaryKey, AutoIncrement] public int Id { get; set; }
    public string Name { get; set; } = "new operator";
    public string imagePath { get; set; } = "Assets/Resources/Sprites/asdf.png";
    public long level { get; set; } = 1;

    // 当前阶段经验值(升级)// 声望值(升阶)
    public double needExperience { get; set; } = 1000;

    // 总经验值
    public double currentExperience { get; set; } = 100;
    public double salary { get; set; } = 2000;

    public long strength { get; set; } = 10;
    public long precision { get; set; } = 10;
    public long favorability { get; set; } = 80;
    public long loyalty { get; set; } = 60;

    //战术背心防护值
    public long bulletproofArmor { get; set; } = 100;
    /// <summary>
    /// These getters are computed on each read. With the default strength of 10, health is 200 and
    /// load is 20. The default precision of 10 gives a rate of 0.1.
    /// </summary>
    public double health => 20 * strength;
    public double load => 2 * strength;
    public double rate => (0.01) * precision;
    /// <summary>
    /// Holds a Weapon serialized as JSON. DataService.CreateOperatorDB fills it only for the first
    /// five operators.
    /// </summary>
    public string equiptedWeapon { get; set; }

    public string bagContent { get;set; }

    public Operator()
    {
        imagePath = "Assets/Resources/Sprites/asdf.png";
    }

    public override string ToString()
    {
        return $"Name={Name}\nLevel={level}\nexperience={needExperience}/{currentExperience}\nsalary={salary}\nstrength={strength},precision={precision},bulletproofArmor={bulletproofArmor}";
    }
}
