public enum GameState
{
    Default,
    OnLoad,
    Complete,
    /// <summary>
    /// A level being played.
    /// </summary>
    Playing
}
