/// <summary>
/// The running game's objects.
/// </summary>
public static class The {

    /// <summary>
    /// Set by GameLogic in its Awake.
    /// </summary>
    public static GameLogic gameLogic;
}
