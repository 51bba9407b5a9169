/// <summary>
/// None is 0, the value TutorialStep.tutorialKind gets when its JSON lacks that key.
/// </summary>
public enum TutorialKind {
    None,
    BoosterJoker,
    BoosterRemoveAllMummy,
    BoosterLians,
    BoosterOpenAllLocks,
    BoosterRemoveAllLeafs,
    BoosterRemoveCard,
    BoosterShowAllBoardCards,
    BoosterShowNextDeckCard,
}
