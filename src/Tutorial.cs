/// <summary>
/// Static helpers for booster tutorial steps. IsBoosterTutorial looks only at tutorialKind and is
/// true for eight booster kinds. GetTutorialSpell returns the step's own booster when its action is
/// BoosterTutorial, whatever its kind. Otherwise it maps the same eight kinds to spells, such as
/// BoosterLians to RemoveAllLians, and gives None for the rest. Both switches list the same kinds,
/// so a new booster tutorial kind must be added to each.
/// </summary>
public class Tutorial {

    public static bool IsBoosterTutorial(TutorialStep step) {
        switch (step.tutorialKind) {
            case TutorialKind.BoosterJoker:
            case TutorialKind.BoosterRemoveAllMummy:
            case TutorialKind.BoosterLians:
            case TutorialKind.BoosterOpenAllLocks:
            case TutorialKind.BoosterRemoveAllLeafs:
            case TutorialKind.BoosterRemoveCard:
            case TutorialKind.BoosterShowAllBoardCards:
            case TutorialKind.BoosterShowNextDeckCard:
                return true;
        }
        return false;
    }

    public static SpellKind GetTutorialSpell(TutorialStep tutorialStep) {
        if (tutorialStep.action == TutorialActionKind.BoosterTutorial) {
            return tutorialStep.booster;
        }
        switch (tutorialStep.tutorialKind) {
            case TutorialKind.BoosterJoker:
                return SpellKind.Joker;

            case TutorialKind.BoosterRemoveAllMummy:
                return SpellKind.RemoveAllMummy;

            case TutorialKind.BoosterLians:
                return SpellKind.RemoveAllLians;

            case TutorialKind.BoosterOpenAllLocks:
                return SpellKind.OpenAllLocks;

            case TutorialKind.BoosterRemoveAllLeafs:
                return SpellKind.RemoveAllLeafs;

            case TutorialKind.BoosterRemoveCard:
                return SpellKind.RemoveCard;

            case TutorialKind.BoosterShowAllBoardCards:
                return SpellKind.ShowAllBoardCards;

            case TutorialKind.BoosterShowNextDeckCard:
                return SpellKind.ShowNextDeckCard;
        }
        return SpellKind.None;
    }

}
