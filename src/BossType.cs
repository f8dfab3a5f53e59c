/// <summary>
/// The character a level places: None gives the red hat and BigGrayWolf the wolf.
/// </summary>
public enum BossType {
	None,
	BigGrayWolf
}
