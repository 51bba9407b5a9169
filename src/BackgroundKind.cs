/// <summary>
/// None is 0, the value a level's backgroundKind holds until it is set.
/// </summary>
public enum BackgroundKind {
    None,
    Default,
}
