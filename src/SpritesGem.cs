public class SpritesGem
{
    /// <summary>
    /// Indexes into Reward.sprites.
    /// </summary>
    public enum SpriteName
    {
        Gem,
        ExtraStep,
        Additional,
        Random,
        Bomb
    }
}
