/// <summary>
/// None is 0, the value TutorialStep.action gets when its JSON has no action key.
/// </summary>
public enum TutorialActionKind {
    None,
    BoosterTutorial,
}
