/// <summary>
/// Reward kinds: Gems comes first, then the boosts in BoostType's order, each one higher.
/// </summary>
public enum RewardType
{
    Gems,
    ExtraMoves,
    Hand,
    Random_color,
    Bomb
}
