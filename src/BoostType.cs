/// <summary>
/// Boost kinds; their values index InitScript.boostCount, so their order matters.
/// </summary>
public enum BoostType
{
    ExtraMoves,
    Hand,
    Random_color,
    Bomb
}
