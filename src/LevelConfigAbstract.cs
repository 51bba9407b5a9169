/*
 * Declares the fields every level config carries, whatever its mode, and the abstract members each
 * mode's level class must fill in. Those members cover serialization, a structure hash and a full
 * hash, the score needed for each star count, the target and loss texts, and the list of
 * mechanics.
 */
using System.Collections.Generic;

/// <summary>
/// What every level has, whatever its game mode: targets, limits, authorship and versions.
/// </summary>
public abstract class LevelConfigAbstract {
    public LevelDifficultyCategory levelDifficultyCategory;
    public int TargetScore;
    public string author;
    public string authorEmail;
    public string id;
    public string description;
    public WinCondition WinCondition;
    public int MoveLimit;
    public int TimeLimit;
    public int version;
    public int patchVersion;
    /// <summary>
    /// This list has no initializer, so it stays null until a subclass or a reader sets it.
    /// </summary>
    public List<LevelModifier> levelModifiers;
    public BackgroundKind backgroundKind;

    public abstract string Serialize();

    public abstract string GetStructureHash();

    public abstract string GetFullHash();

    public abstract int GetNeededScoreFor(int stars);

    public abstract string GetFullTargetText();

    public abstract string GetShortTargetText();

    public abstract string GetLostTargetText(LostCondition lostCondition);

    /// <summary>
    /// This flag tells whether the level is limited by MoveLimit; the choice is left to each mode's
    /// level class.
    /// </summary>
    public abstract bool IsMoveLimit { get; }

    public abstract IEnumerable<MechanicKind> ListMechanics();
}
