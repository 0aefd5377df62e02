/// <summary>
/// Item record parsed from inventory JSON, whose ToString gives the detail text with name, weight,
/// base price and damage only.
/// </summary>
public class property
{
    public string Name { get; set; }
    public double weight { get; set; }
    public double basePrice { get; set; }
    public double damage { get; set; }
    public double radius { get; set; }
    public string imagePath { get; set; }

    public override string ToString()
    {
        return string.Format("Name={0}\nweight={1}\nbasePrice={2}\ndamage={3}\n", Name, weight, basePrice, damage);
    }
}
