/// <summary>
/// None is 0, the category a level holds unless it is set to Hard.
/// </summary>
public enum LevelDifficultyCategory {
    None,
    Hard,
}
