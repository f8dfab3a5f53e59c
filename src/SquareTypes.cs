/// <summary>
/// Enumerates kinds of board square, with implicit integer values counting up from zero in
/// declaration order.
/// </summary>
public enum SquareTypes {
    NONE ,
    EMPTY,
    BLOCK,
    WIREBLOCK,
    SOLIDBLOCK_3,
    SOLIDBLOCK_2,
    SOLIDBLOCK_1,
    DOUBLEBLOCK,
    UNDESTROYABLE,
    THRIVING,
    INVISIBALE,
    TILESPWANER_0,
    TILESPWANER_1,
    TILESPWANER_2,
    TILESPWANER_3,
    TILESPWANER_4,
    TILESPWANER_5,
    //巧克力
    ChocolateBarUp,
    ChocolateBarDown,
    ChocolateBarLeft,
    ChocolateBarRight,

    /// <summary>
    /// Adding a member above this line shifts the integer value of every member after it.
    /// </summary>
    CollectBoard,
    IngredientDropBoard
}
