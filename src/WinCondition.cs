/// <summary>
/// None is 0, the WinCondition a level holds until it is set.
/// </summary>
public enum WinCondition {
    None,
    ClearBoard,
}
