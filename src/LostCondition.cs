/// <summary>
/// Why a level was lost, one value for each limit a level has; each name is a key of
/// Resources/Localization.txt.
/// </summary>
public enum LostCondition {
    OutOfMoves,
    OutOfTime,
}
